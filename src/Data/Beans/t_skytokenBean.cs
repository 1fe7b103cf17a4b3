/*
 * Holds one record of sixteen values that LoadData reads from a DataInputStream: three integers
 * and thirteen strings. The integer properties wrap private fields, and the string properties are
 * auto-properties. None of the accessors does more than store or return a value.
 */
using System;
using Data.Containers;

namespace Data.Beans{
	public class t_skytokenBean : BaseBin {
		private int m_t_id;
		public int t_id
		{
			get
			{
				return m_t_id;
			}
			set
			{
				m_t_id = value;
			}
		}
		private int m_t_current;
		public int t_current
		{
			get
			{
				return m_t_current;
			}
			set
			{
				m_t_current = value;
			}
		}
		public String t_1xcondition
		{
			get;
			set;
		}
		
		public String t_1xreward
		{
			get;
			set;
		}
		
		public String t_2xcondition
		{
			get;
			set;
		}
		
		public String t_2xreward
		{
			get;
			set;
		}
		
		public String t_4xcondition
		{
			get;
			set;
		}
		
		public String t_4xreward
		{
			get;
			set;
		}
		
		public String t_target
		{
			get;
			set;
		}
		
		public String t_currenthint
		{
			get;
			set;
		}
		
		public String t_1xbutton
		{
			get;
			set;
		}
		
		public String t_2xbutton
		{
			get;
			set;
		}
		
		public String t_4xbutton
		{
			get;
			set;
		}
		
		public String t_onwehint
		{
			get;
			set;
		}
		
		private int m_t_rewardicon;
		public int t_rewardicon
		{
			get
			{
				return m_t_rewardicon;
			}
			set
			{
				m_t_rewardicon = value;
			}
		}
		
		public String t_complete
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reads the values one after another in exactly this order, which has to match the stored
		/// layout. Moving or dropping one read shifts every later value into the wrong property. A
		/// null stream leaves all properties as they were.
		/// </summary>
		public void LoadData(DataInputStream dis){
			if(null != dis)
			{
				m_t_id = dis.ReadInt();
				m_t_current = dis.ReadInt();
				t_1xcondition = dis.ReadUTF();
				t_1xreward = dis.ReadUTF();
				t_2xcondition = dis.ReadUTF();
				t_2xreward = dis.ReadUTF();
				t_4xcondition = dis.ReadUTF();
				t_4xreward = dis.ReadUTF();
				t_target = dis.ReadUTF();
				t_currenthint = dis.ReadUTF();
				t_1xbutton = dis.ReadUTF();
				t_2xbutton = dis.ReadUTF();
				t_4xbutton = dis.ReadUTF();
				t_onwehint = dis.ReadUTF();
				// t_rewardicon is an integer between the last two strings, so its read must stay
				// second to last.
				m_t_rewardicon = dis.ReadInt();
				t_complete = dis.ReadUTF();
			}
		}
	}
}
