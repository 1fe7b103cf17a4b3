/*
 * Stores one player-filter record, an int id and a string, read from a DataInputStream.
 */
using Data.Beans;
using Data.Containers;

namespace Data.Beans
{
    public class t_player_filterBean : BaseBin
    {
        private int m_t_id;
		
		public int t_id
		{
			get { return m_t_id; }
			set { m_t_id = value; }
		}
		public string t_content
		{
			get; set;
		}

        /// <summary>
        /// Reads the id first and then the text; a null stream is skipped.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_t_id = dis.ReadInt();
				t_content = dis.ReadUTF();
            }
        }

    }
	
}
