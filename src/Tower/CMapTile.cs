/*
 * Holds the walkability grid data for one map: the cell counts, the cell size and four per-cell
 * flag arrays. The arrays are indexed by row-major cell index, as computed by CMapTileManager.
 * FakeCtr takes a MapTileParam and allocates all four arrays at arrayLen. The Set*List methods
 * then copy data into those arrays, and the query methods return false for any index out of range.
 */
using Tower;
using Data.Beans;
using UnityEngine;
using Message;
using ProtoBuf;

namespace Tower
{
    /// <summary>
    /// Construction arguments for CMapTile; arrayLen sizes all four flag arrays.
    /// </summary>
    public class MapTileParam : IParam
    {
        public int xNum;
        public int yNum;
        public float xGridSize;
        public float yGridSize;
        public int arrayLen;
    }
    public class CMapTile : IClassCache
    {
        private int m_xNum;
        private int m_yNum;
        private float m_xGridSize;
        private float m_yGridSize;

        /// <summary>
        /// Per-cell pass codes read by IsPass; the other three arrays are plain per-cell flags.
        /// </summary>
        private int[] m_isPassList;
        private bool[] m_isLucencyList;
        private bool[] m_isSafetyList;
        private bool[] m_isBubblePointList;

        public override void FakeCtr(IParam data)
        {
            base.FakeCtr(data);
            MapTileParam param = (MapTileParam)data;
            m_xNum = param.xNum;
            m_yNum = param.yNum;
            m_xGridSize = param.xGridSize;
            m_yGridSize = param.yGridSize;
            // Allocating here fixes the array sizes; the setters copy into these arrays and never
            // replace them.
            m_isLucencyList = new bool[param.arrayLen];
            m_isPassList = new int[param.arrayLen];
            m_isSafetyList = new bool[param.arrayLen];
            m_isBubblePointList = new bool[param.arrayLen];
        }

        public void SetxNum(int xNum)
        {
            m_xNum = xNum;
        }

        public int GetxNum()
        {
            return m_xNum;
        }

        public void SetyNum(int yNum)
        {
            m_yNum = yNum;
        }

        public int GetyNum()
        {
            return m_yNum;
        }

        public float GetGridSizeX()
        {
            return this.m_xGridSize;
        }
        public float GetGridSizeY()
        {
            return this.m_yGridSize;
        }

        /// <summary>
        /// Takes ints, so fractional cell sizes can only come in through FakeCtr.
        /// </summary>
        public void SetGridSize(int xGridSize, int yGridSize)
        {
            this.m_xGridSize = xGridSize;
            this.m_yGridSize = yGridSize;
        }

        /// <summary>
        /// Returns the internal array itself, so changes made by the caller affect this tile.
        /// </summary>
        public int[] GetIsPassList()
        {
            return m_isPassList;
        }

        public void SetIsPassList(int[] isPassList)
        {
            // Copies element by element: a longer input throws IndexOutOfRangeException, and a
            // shorter one leaves the remaining cells unchanged.
            for (var i = 0; i < isPassList.Length; i++)
            {
                m_isPassList[i] = isPassList[i];
            }
        }

        public void SetIsLucencyList(bool[] isLucencyList)
        {
            for (var i = 0; i < isLucencyList.Length; i++)
            {
                m_isLucencyList[i] = isLucencyList[i];
            }
        }

        public void SetIsSafetyList(bool[] isSafetyList)
        {
            for (var i = 0; i < isSafetyList.Length; i++)
            {
                m_isSafetyList[i] = isSafetyList[i];
            }
        }

        public void SetIsBubblePointList(bool[] isBubblePointList)
        {
            for (var i = 0; i < isBubblePointList.Length; i++)
            {
                m_isBubblePointList[i] = isBubblePointList[i];
            }
        }

        /// <summary>
        /// Type 1 passes only on code 1; any other type passes unless the code is 2. Example with
        /// code 0: type 1 gives false and type 2 gives true. An out-of-range index gives false for
        /// every type.
        /// </summary>
        public bool IsPass(int idx, int type)
        {
            if (idx >= 0 && idx < m_isPassList.Length)
            {
                if (type == 1)
                {
                    if (m_isPassList[idx] == 1)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (m_isPassList[idx] == 2)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public bool IsLucency(int idx)
        {
            // Out-of-range indexes read as false, like the other flag queries.
            if (idx < 0 || idx >= m_isLucencyList.Length)
            {
                return false;
            }
            return m_isLucencyList[idx];
        }

        public bool IsSafety(int idx)
        {
            if (idx < 0 || idx >= m_isSafetyList.Length)
            {
                return false;
            }
            return m_isSafetyList[idx];
        }

        public bool IsBubblePoint(int idx)
        {
            if (idx < 0 || idx >= m_isBubblePointList.Length)
            {
                return false;
            }
            return m_isBubblePointList[idx];
        }
    }
}
