/*
 * Runs A* path search over a grid of columns and rows. A search is seeded by BeginSeekPath or
 * TestSeekPath. Nodes are then expanded lowest totalCost first from a binary min-heap, and each
 * walkable neighbour costs the map's GetCost for that cell, plus one when the step changes
 * direction. Nodes come from a pooled buffer and each cell has a mark; both are reused from search
 * to search, and old marks are made stale by advancing two tag numbers rather than by clearing the
 * grid. SetNum must run before searching, to size the grid and pool, and SetComputer supplies the
 * map. Either GetInflectionPoints overload then walks parent links from the end node back to the
 * start.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Tower
{
    /// <summary>
    /// Holds the node types, the direction enum and the seeker; it keeps no state of its own.
    /// </summary>
    class AStar
    {
        /// <summary>
        /// One pooled search node per cell reached in a search; following parent from any node
        /// leads back to the start node, which is what both GetInflectionPoints overloads walk.
        /// </summary>
        public class CNode : IClassCache
        {
            public int col;//列.并不是笛卡尔坐标列
            public int row;//行
            /// <summary>
            /// The only value the &lt; and &gt; operators read, so it alone decides order in the
            /// open-list heap.
            /// </summary>
            public float totalCost;//估值函数 = 已知消耗 + 预估开销
            /// <summary>
            /// Accumulates along the whole path: 0 at the start, then each step adds the entered
            /// cell's GetCost and, on a change of direction, 1 more.
            /// </summary>
            public float knownCost;//已知消耗(从上一个点(即父节点)走过来的消耗)
            public float estimatCost; // 预估开销（预估该点到终点的开销）
            /// <summary>
            /// Null only for the start node of a search, which is where every walk back along
            /// parent ends.
            /// </summary>
            public CNode parent;//父节点（也就是走到当前点的路径的上一个点）

            public CNode()
            {
            }

            /// <summary>
            /// Sets every field back to zero or null, so no cost or parent link survives from an
            /// earlier use of the instance.
            /// </summary>
            public override void FakeCtr(IParam param)
            {
                col = 0;
                row = 0;
                totalCost = 0f;
                knownCost = 0f;
                estimatCost = 0f;
                parent = null;
            }

            /// <summary>
            /// Used by _GoUp and _PopBestNode; equal totals compare false both ways, so nodes of
            /// equal cost are never swapped.
            /// </summary>
            public static bool operator <(CNode a, CNode b)
            {
                return (a.totalCost < b.totalCost);
            }
            public static bool operator >(CNode a, CNode b)
            {
                return (a.totalCost > b.totalCost);
            }
        }//Node

        //坐标对应的节点信息（状态，索引）
        //当前节点所在的路径的状态，该状态属于哪个寻路列表（开启列表OpenList，或关闭列表CloseList）中的哪一个（index:下标）
        public class CMapNode : IClassCache
        {
            /// <summary>
            /// Counts as open or closed only when it equals the seeker's current m_tagOpen or
            /// m_tagClose; any other value, including marks left by earlier searches, means the
            /// cell is in neither list.
            /// </summary>
            public int state;//标记（开启或关闭列表）
            /// <summary>
            /// Position of the cell's node in m_openList or m_closeList, chosen by state; _SwapNode
            /// keeps it in step as the heap reorders.
            /// </summary>
            public int index;	//下标0~n个

            public CMapNode()
            {
            }

            public override void FakeCtr(IParam param)
            { 
                state = 0;
                index = 0;
            }
        }

        /// <summary>
        /// The search only tests whether two returned values are equal, to spot a turn, so which
        /// label a step gets has no effect on costs.
        /// </summary>
        public enum EDirection
        {
            LeftUp,		//左上
            RightUp,	//右上
            LeftDown,	//左下
            RightDown,	//右下
            Up,
            Down,
            Right,
            Left,
            None
        };//直接枚举类型，（枚举的编译后为Int类型）

        //A*查找
        public class CPathSeeker : IClassCache
        {
            /// <summary>
            /// Created on first call and then shared, so every caller shares one grid size, node
            /// pool and path buffer.
            /// </summary>
            public static CPathSeeker GetInstance()
            {
                if (m_instance == null)
                {
                    m_instance = CClassCacheManager.New<CPathSeeker>(null);
                }
                return m_instance;
            }

            //This array specifies the 8-connected neighbours. 八方向
            static int[,] m_nDerictionArr = new int[8, 2]
            {
                {-1,1},
                {1,1},
                {-1,-1},
                {1,-1},
                {0,1},
                {0,-1},
                {1,0},
                {-1,0}
            };

            /// <summary>
            /// The shared instance returned by GetInstance.
            /// </summary>
            static CPathSeeker m_instance = null;

            /// <summary>
            /// Result buffer of the Vector3 GetInflectionPoints; it is cleared and refilled on each
            /// call and returned itself, so a list a caller keeps changes on the next call.
            /// </summary>
            List<Vector3> m_path = new List<Vector3>();

            //地图的列数和行数
            int m_colNum;	//地图列数(x轴)
            int m_rowNum;	//行数(y轴)
            /// <summary>
            /// Source of GetCost for each neighbour cell; it must be set before any node is
            /// expanded.
            /// </summary>
            CMap m_map;     //地图信息

            int m_numSeekNodes;			//最大搜索节点数
            Vec2 m_start;					//起点(笛卡尔坐标)
            Vec2 m_dest;					//终点（笛卡尔坐标）
            /// <summary>
            /// Node pool. Slot 0 is a sentinel with col and row -1, and _NewNode hands out nodes
            /// from slot 1 onward, counted by m_usedCount.
            /// </summary>
            List<CNode> m_bufList;			//节点缓存list
            /// <summary>
            /// Binary min-heap on totalCost; the children of index i sit at 2i+1 and 2i+2.
            /// </summary>
            List<CNode> m_openList;		//开启列表
            List<CNode> m_closeList;		//关闭列表
            /// <summary>
            /// One mark per cell, found at m_colNum * row + col.
            /// </summary>
            List<CMapNode> m_mapList;		//对多行进行寻路的时候进行标记偏移，避免每一次都清除寻路后地图的状态
            int m_usedCount;				//在开始寻路前缓存的Node节点数
            /// <summary>
            /// Tags of the current search; _Reset moves both up by 2, so marks written in earlier
            /// searches stop matching.
            /// </summary>
            int m_tagOpen;					//表明节点或列表状态:开放状态
            int m_tagClose;				//表明节点或列表状态:关闭状态

            int m_nodeCount;				//节点数量
            /// <summary>
            /// Holds the destination node once reached, and until then the closed node with the
            /// smallest estimate so far.
            /// </summary>
            CNode m_actualDest;			//目的节点
            Vector3 m_pathPos;

            /// <summary>
            /// The lists are created here and not where they are declared, so this must have run
            /// before SetNum or any search. The tags start at 1 and 2 so that 0 always reads as
            /// unmarked.
            /// </summary>
            public override void FakeCtr(IParam param)
            {
                m_colNum = 0;
                m_rowNum = 0;
                m_map = null;
                m_numSeekNodes = 0;
                m_start = Vec2.zero;
                m_dest = Vec2.zero;
                m_bufList = new List<CNode>();
                m_openList = new List<CNode>();
                m_closeList = new List<CNode>();
                m_mapList = new List<CMapNode>();
                m_usedCount = 0;
                m_tagOpen = 1;	//表明节点或列表状态:开放状态
                m_tagClose = 2;	//表明节点或列表状态:关闭状态
                m_nodeCount = 0;
                m_actualDest = null;
            }

            /// <summary>
            /// A cell with a positive GetCost is walkable and that value is its step cost; zero or
            /// less blocks it.
            /// </summary>
            public void SetComputer(CMap map)
            {
                m_map = map;
            }

            /// <summary>
            /// Call before any search: it stores the grid size and, through _Reset, grows the pool
            /// to maxNum * 5 + 9 nodes and the mark list to mapCol * mapRow entries.
            /// </summary>
            public void SetNum(int maxNum, int mapCol, int mapRow)
            {
                m_rowNum = mapRow;
                m_colNum = mapCol;
                m_numSeekNodes = maxNum;
                _Reset(maxNum, mapCol, mapRow);

            }

            //预估当前点到目标点的方法（仅仅是一个粗略的估算，没有障碍估计在内）
            int _Estimate(int column, int row)
            {
                // Manhattan distance to m_dest, ignoring obstacles and cell costs. Example:
                // destination (5, 2) and cell (1, 4) give 4 + 2 = 6.
                return Mathf.Abs(m_dest.x - column) + Mathf.Abs(m_dest.y - row);
            }

            //A* 算法实际功能的实现函数
            /// <summary>
            /// 准备函数：重置一些列表信息，相当于进行A*算法准备工作,针对标记列表和其他列表进行重置，
            ///从新标记开启和关闭列表标志。
            /// </summary>
            /// <param name="searchNum"></param>
            /// <param name="column"></param>
            /// <param name="row"></param>
            void _Reset(int searchNum, int column, int row)//reset
            {
                // The pool only grows. Example: searchNum 100 needs 509 nodes. BeginSeekPath
                // passes 0 and so needs only 9, which keeps a pool already sized by SetNum.
                int needNum = searchNum * 5 + 9;
                while (needNum > m_bufList.Count)
                {
                    m_bufList.Add(CClassCacheManager.New<CNode>(null));
                }
                m_bufList[0].col = -1;
                m_bufList[0].row = -1;
                // Returning every pooled node at once: the next _NewNode hands out slot 1 again,
                // overwriting whatever an earlier search left there.
                m_usedCount = 1;
                m_openList.Clear();
                m_closeList.Clear();

                // Zero when BeginSeekPath passes zeros; that always takes the else branch, which
                // keeps the stored grid size because of the column > 0 && row > 0 test.
                int needMapNodeNum = column * row;

                // A larger grid adds fresh marks, sets every mark to state 0 and restarts the tags
                // at 1 and 2.
                if (needMapNodeNum > m_mapList.Count)
                {
                    while (needMapNodeNum > m_mapList.Count)
                    {
                        m_mapList.Add(CClassCacheManager.New<CMapNode>(null));
                    }
                    for (int i = 0; i < m_mapList.Count; i++)
                    {
                        m_mapList[i].state = 0;
                        m_mapList[i].index = 0;
                    }
                    m_colNum = column;
                    m_rowNum = row;
                    m_tagOpen = 1;
                    m_tagClose = 2;
                }
                else
                {
                    if (column > 0 && row > 0)
                    {
                        m_rowNum = row;
                        m_colNum = column;
                    }
                    // Starting a fresh search without touching any mark. Example: the first search
                    // uses tags 1 and 2 and the next uses 3 and 4, so a cell closed with 2 now
                    // reads as unmarked.
                    m_tagOpen += 2;
                    m_tagClose += 2;

                    // Once the close tag passes 0xFFF, the tags restart at 1 and 2 and all marks
                    // are cleared, so no old mark can match the restarted tags.
                    if (m_tagClose > 0xFFF)
                    {
                        m_tagOpen = 1;
                        m_tagClose = 2;
                        for (int i = 0; i < m_mapList.Count; i++)
                        {
                            m_mapList[i].state = 0;
                            m_mapList[i].index = 0;
                        }
                    }
                }
            }

            /// <summary>
            /// 创建节点信息（即从缓存的列表里，取出一个缓存节点供外界使用）
            /// </summary>
            /// <returns></returns>
            CNode _NewNode()
            {
                // Returns null once every pooled slot is handed out; nodes are never given back
                // one by one, only all together by _Reset.
                if (m_usedCount >= m_bufList.Count)
                {
                    Debuger.Err("缓存的节点数不足");
                    return null;
                }
                CNode retNode = m_bufList[m_usedCount];
                m_usedCount++;
                return retNode;
            }

            //向开启列表插入点
            //将点放入开启列表，并用小根堆进行排序，加快最好点的查找速度
            void _AppendToOpen(CNode node)
            {
                if (node == null)
                {
                    Debuger.Err("向开启列表添加的节点为空");
                    return;
                }
                // Off-grid nodes are reported and dropped, because their mark index would fall
                // outside m_mapList.
                if (node.row < 0 || node.col < 0 || node.row >= m_rowNum || node.col >= m_colNum)
                {
                    Debuger.Err("向开启列表中添加的节点越界");
                    return;
                }
                //append to open
                m_openList.Add(node);
                // Example: with 10 columns, col 3 and row 2 give mark 23.
                int nIndex = m_colNum * node.row + node.col;
                m_mapList[nIndex].state = m_tagOpen;
                m_mapList[nIndex].index = m_openList.Count - 1;
                // Sifts the new last entry up until its parent costs no more.
                _GoUp(m_openList.Count - 1);
            }

            //添加缓存点到关闭列表
            void _AppendToClosed(CNode node)
            {
                if (node == null)
                {
                    Debuger.Err("向关闭列表添加的节点为空");
                    return;
                }
                if (node.row < 0 || node.col < 0 || node.row >= m_rowNum || node.col >= m_colNum)
                {
                    Debuger.Err("向关闭列表中添加的节点越界");
                    return;
                }
                // The closed list is unordered; the recorded index only lets _FindInClosed reach
                // the node directly.
                m_closeList.Add(node);
                int nIndex = m_colNum * node.row + node.col;
                m_mapList[nIndex].state = m_tagClose;
                m_mapList[nIndex].index = m_closeList.Count - 1;
            }

            //取出开启列表中代价值最小的节点，并重新调整小根堆
            CNode _PopBestNode()
            {
                if (m_openList.Count == 0)
                {
                    Debuger.Err("开启列表中的节点为空");
                    return null;
                }
                // Heap pop: the root is the result, the last entry moves to the root and then
                // sinks, swapping with its cheaper child while that child costs strictly less.
                CNode retNode = m_openList[0];
                _SwapNode(0, m_openList.Count - 1);
                m_openList.RemoveAt(m_openList.Count - 1);

                int i = 0;
                int child = (i << 1) + 1;
                while (child < m_openList.Count)
                {
                    if ((child + 1) < m_openList.Count)
                    {
                        if (m_openList[child] > m_openList[child + 1])
                        {
                            ++child;
                        }
                    }
                    if (m_openList[child] < m_openList[i])
                    {
                        _SwapNode(child, i);
                    }
                    else
                    {
                        break;
                    }
                    i = child;
                    child = (i << 1) + 1;
                }

                // Clears the mark, so the cell is briefly in neither list; ContinueSeekPath and
                // TestSeekPath close it straight after the pop.
                int nIndex = m_colNum * retNode.row + retNode.col;
                m_mapList[nIndex].state = 0;
                m_mapList[nIndex].index = 0;

                return retNode;
            }

            /// <summary>
            /// 将开启列表中得代价值小的结点，上交（开启列表中代价值最小的放在最上面）。
            /// </summary>
            /// <param name="index"></param>
            void _GoUp(int index)
            {
                int cur = index;
                // Example: index 5 has parent 2, and 2 has parent 0. For 0, (0 - 1) >> 1 is -1
                // with the arithmetic shift, which ends the loop at the root.
                int parent = (cur - 1) >> 1;
                while (parent >= 0)
                {
                    if (m_openList[cur] < m_openList[parent])
                    {
                        _SwapNode(cur, parent);
                        cur = parent;
                        parent = (cur - 1) >> 1;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            /// <summary>
            /// 交换开启列表中的两个节点，并同步交换其在标记列表中的下标
            /// </summary>
            /// <param name="indexA"></param>
            /// <param name="indexB"></param>
            void _SwapNode(int indexA, int indexB)
            {
                CNode nodeTemp = m_openList[indexA];
                m_openList[indexA] = m_openList[indexB];
                m_openList[indexB] = nodeTemp;

                // After the swap the node now at indexA still has mark index indexB and the
                // reverse, so swapping the two mark indices makes both point to their new slots.
                // Only index changes; state stays open.
                int indexSwapA = m_colNum * m_openList[indexA].row + m_openList[indexA].col;
                int indexSwapB = m_colNum * m_openList[indexB].row + m_openList[indexB].col;
                int indexTemp = m_mapList[indexSwapA].index;
                m_mapList[indexSwapA].index = m_mapList[indexSwapB].index;
                m_mapList[indexSwapB].index = indexTemp;
            }

            //判断从点3 到点2（父节点）是否从 点3到点1（父节点）的方向变化了
            EDirection _GetDirection(int startX, int startY, int endX, int endY)
            {
                // The same cell gives None. Otherwise the signs of the start-minus-end differences
                // pick one of eight values. Example: (3, 4) to (4, 4) gives slopAB -1 and slopCD
                // 0, so Left. Callers only pass neighbouring cells.
                if (startX == endX && startY == endY) return EDirection.None;
                int slopAB = (startX - endX);
                int slopCD = (startY - endY);
                if (slopCD == 0)
                {
                    if (0 > slopAB)
                        return EDirection.Left;
                    else
                        return EDirection.Right;
                }
                else if (slopAB == 0)
                {
                    if (0 > slopCD)
                        return EDirection.Down;
                    else
                        return EDirection.Up;
                }
                else if (slopAB == slopCD)
                {
                    if (0 > slopAB)
                        return EDirection.LeftDown;
                    else
                        return EDirection.RightUp;
                }
                else if (slopAB > slopCD)
                {
                    return EDirection.LeftUp;
                }
                else
                {
                    return EDirection.RightDown;
                }
            }

            //在关闭列表中查找
            bool _FindInClosed(int column, int row, out CNode node, out int index)
            {
                node = null;
                index = -1;
                if (row < 0 || column < 0 || row >= m_rowNum || column >= m_colNum)
                {
                    Debuger.Err("查找的位置异常");
                    return false;
                }
                // Off-grid positions are reported and return false with node null and index -1.
                int arrayIndex = m_colNum * row + column;

                if (m_mapList[arrayIndex].state == m_tagClose)
                {
                    index = m_mapList[arrayIndex].index;

                    // A mark whose state matches but whose index is outside the current list
                    // counts as not found.
                    if (index >= m_closeList.Count || index < 0)
                    {
                        return false;
                    }

                    node = m_closeList[index];

                    return true;
                }

                return false;
            }

            //开启列表中找
            bool _FindInOpen(int column, int row, out CNode node, out int index)
            {
                node = null;
                index = -1;
                if (row < 0 || column < 0 || row >= m_rowNum || column >= m_colNum)
                {
                    Debuger.Err("查找的位置异常");
                    return false;
                }
                int arrayIndex = m_colNum * row + column;

                // Same test as _FindInClosed against the open tag; index is the node's current
                // heap position.
                if (m_mapList[arrayIndex].state == m_tagOpen)
                {
                    index = m_mapList[arrayIndex].index;

                    if (index >= m_openList.Count || index < 0)
                    {
                        return false;
                    }

                    node = m_openList[index];

                    return true;
                }

                return false;
            }

            //能生成的点 八方向
            void _GenerateSuccessors(CNode node)
            {
                // Expands around the node's own cell with the node as parent.
                _GenerateChild(node, node.col, node.row);
            }

            //如果当前点可以直走，就进行记录该点信息，并存放入open列表
            //当此处点已经放入关闭列表并且到任意方向的点都是为可达的时候，这两种情况移除该节点信息
            void _GenerateChild(CNode parent, int fColumn, int fRow)
            {
                for (int dir = 0; dir < 8; dir++)
                {
                    int column = fColumn + m_nDerictionArr[dir, 0];
                    int row = fRow + m_nDerictionArr[dir, 1];

                    // Neighbours off the grid are skipped without a report.
                    if (column < 0 || row < 0 || column >= m_colNum || row >= m_rowNum) continue;

                    CNode checkNode = null;
                    int indexInClose = -1;
                    //判断该节点是否已在关闭列表中
                    if (!_FindInClosed(column, row, out checkNode, out indexInClose))
                    {
                        //是否阻塞通过
                        int stepNeedCost = m_map.GetCost(column, row);
                        // Closed cells and cells with cost 0 or less are skipped. Diagonal and
                        // straight steps cost the same, the entered cell's GetCost.
                        if (stepNeedCost > 0)
                        {
                            //判断是否拐点
                            float total = parent.knownCost + stepNeedCost;
                            // Turn penalty. Example: grandparent (2, 2) and parent (3, 2) give
                            // Left; a neighbour (4, 2) gives Left again and no penalty, while (3,
                            // 3) gives Down and adds 1.
                            if (null != parent.parent)//父节点父节点
                            {
                                int iDir1 = (int)_GetDirection(parent.parent.col, parent.parent.row, parent.col, parent.row);
                                int iDir2 = (int)_GetDirection(parent.col, parent.row, column, row);
                                if (iDir1 != iDir2)
                                {
                                    total += 1;
                                }
                            }
                            int indexInOpen = -1;//判断当前节点是不是加入了开启列表，
                            if (_FindInOpen(column, row, out checkNode, out indexInOpen))
                            {
                                // Only a strictly lower known cost replaces the parent. The total
                                // can only fall, so sifting up is enough to restore the heap.
                                if (total < checkNode.knownCost)
                                {
                                    checkNode.parent = parent;
                                    checkNode.knownCost = total;
                                    checkNode.totalCost = total + checkNode.estimatCost;
                                    _GoUp(indexInOpen);
                                }
                            }
                            else
                            {
                                //这里有一步新建点，这是，将点插入开启列表，并进行排序
                                CNode nodeN = _NewNode();
                                nodeN.row = row;
                                nodeN.col = column;
                                nodeN.knownCost = total;
                                // The estimate is computed once, when the node is created; a later
                                // re-parenting changes only knownCost and totalCost.
                                nodeN.estimatCost = _Estimate(column, row);
                                nodeN.totalCost = nodeN.knownCost + nodeN.estimatCost;
                                nodeN.parent = parent;
                                _AppendToOpen(nodeN);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// 开始搜索路径
            /// </summary>
            /// <param name="startX"></param>
            /// <param name="startY"></param>
            /// <param name="endX"></param>
            /// <param name="endY"></param>
            /// <returns></returns>
            public bool BeginSeekPath(int startX, int startY, int endX, int endY)
            {
                // Start equal to end returns false and leaves all state as it was.
                if (startX == endX && startY == endY) return false;
                // Keeps the pool and grid size, empties both lists and advances the tags.
                _Reset(0, 0, 0);
                m_start.x = startX;
                m_start.y = startY;
                m_dest.x = endX;
                m_dest.y = endY;
                m_nodeCount = 0;
                m_actualDest = null;
                // Seeds the open list with the start node, so its estimate is also its total.
                CNode node = _NewNode();
                node.col = startX;
                node.row = startY;
                node.knownCost = 0.0f;
                node.estimatCost = _Estimate(startX, startY);
                node.totalCost = node.estimatCost;
                node.parent = null;
                _AppendToOpen(node);
                return true;
            }

            //寻路接口（针对某一帧可寻路距离）
            /// <summary>
            /// 继续搜索路径
            /// </summary>
            /// <param name="total"></param>
            /// <param name="deepthPreFrame"></param>
            /// <param name="actualDest"></param>
            /// <param name="nSeek"></param>
            /// <returns></returns>
            public bool ContinueSeekPath(int total, int deepthPreFrame, out CNode actualDest, out int nSeek)
            {
                CNode node = null;
                bool bSeeked = false;

                // m_nodeCount counts expansions since BeginSeekPath, so total caps the whole
                // search and not one call. Example: with total 300, calls stop once 300 nodes have
                // been expanded, and later calls with 300 return straight away.
                while ((m_openList.Count > 0) && m_nodeCount < total)
                {
                    //取出代价值最小列表，将其放入关闭列表，并在开启列表中做记录。
                    node = _PopBestNode();
                    _AppendToClosed(node);
                    //到达终点，将目标点赋给mActualDest;
                    if (node.col == m_dest.x && node.row == m_dest.y)
                    {
                        m_actualDest = node;
                        bSeeked = true;
                        break;
                    }
                    // Remembers the node with the smallest estimate as a fallback end; strict <
                    // keeps the earliest one on ties.
                    if (m_actualDest == null || node.estimatCost < m_actualDest.estimatCost)
                    {
                        //记录离终点最近的节点给  mActualDest;
                        m_actualDest = node;
                    }
                    _GenerateSuccessors(node);
                    m_nodeCount++;
                }
                // actualDest is null only when no node has been popped since BeginSeekPath.
                nSeek = m_nodeCount;
                actualDest = m_actualDest;
                return bSeeked;
            }

            /// <summary>
            /// 获取拐点
            /// </summary>
            /// <param name="acturalDest"></param> 
            /// <param name="len"></param>
            public void GetInflectionPoints(CNode acturalDest, List<Vec2> result, out int len)
            {
                // Fills result from index 0 in walk order: end node first, then its neighbour,
                // then each turn, then the start; len is how many entries were written.
                CNode thisTimeNode = acturalDest;
                Vec2 P2 = Vec2.zero;
                Vec2 P1 = Vec2.zero;
                Vec2 P3 = Vec2.zero;
                Vec2 P = Vec2.zero;
                len = 0;

                while (!(thisTimeNode.col == m_start.x && thisTimeNode.row == m_start.y))
                {
                    if (thisTimeNode.parent == null)
                    {
                        Debuger.Err("当前节点的父节点为空");
                        break;
                    }

                    // A zero P2 means no node has been written yet, so the end node takes this
                    // branch.
                    if (P2.x == Vec2.zero.x && P2.y == Vec2.zero.y)
                    {
                        P2.x = thisTimeNode.col;
                        P2.y = thisTimeNode.row;
                        _AddFirstNode(result, P2, len);
                        len++;
                    }
                    else if (P2 != Vec2.zero && P1 == Vec2.zero)
                    {
                        // The node just before the end is always written, whether or not the path
                        // turns there.
                        P1.x = thisTimeNode.col;
                        P1.y = thisTimeNode.row;//当前试探点
                        P = P2 - P1;//算出xy偏移量
                        _AddFirstNode(result, P1, len);
                        len++;
                    }
                    else
                    {
                        // A later node is written only when the step into it from the previous
                        // node P1 differs from the step on to its parent. P1 then moves to it.
                        P3.x = thisTimeNode.col;
                        P3.y = thisTimeNode.row;
                        Vec2 PTEMP;
                        PTEMP = P1 - P3;
                        P.x = P3.x - thisTimeNode.parent.col;
                        P.y = P3.y - thisTimeNode.parent.row;
                        // Example: P1 (5, 2), P3 (4, 2) and parent (3, 2) give PTEMP (1, 0) and P
                        // (1, 0), a straight line, so nothing is written. A parent at (4, 1) gives
                        // P (0, 1), so (4, 2) is written.
                        if (P != PTEMP)
                        {
                            _AddFirstNode(result, P3, len);
                            len++;
                        }
                        P1.x = thisTimeNode.col;
                        P1.y = thisTimeNode.row;
                    }
                    thisTimeNode = thisTimeNode.parent;
                }

                // The loop stops at the start cell or at a node without a parent, and that cell is
                // always written last.
                Vec2 vecTemp;
                vecTemp.x = thisTimeNode.col;
                vecTemp.y = thisTimeNode.row;
                _AddFirstNode(result, vecTemp, len);
                len++;
            }

            ///<summary>
            ///此版本原因是之前的那版在列表扩充上很显不合理。这一版
            ///采用list进行缓存起来可以有效的重用列表节点，不要删除
            ///当范围超出长度时添加，如果已经添加则覆盖
            ///</summary>
            void _AddFirstNode(List<Vec2> retList, Vec2 vec, int len)
            {
                // Writes at position len, not at the front, reusing existing entries; entries past
                // len may remain from earlier calls, so only the first len count.
                if (len >= retList.Count)
                {
                    retList.Add(vec);
                }
                else
                {
                    retList[len] = vec;
                }
            }

            /// <summary>
            /// 测试路径
            /// </summary>
            /// <param name="startX"></param>
            /// <param name="startY"></param>
            /// <param name="endX"></param>
            /// <param name="endY"></param>
            /// <param name="nSeek"></param>
            /// <param name="nSeekNum"></param>
            /// <returns></returns>
            public CNode TestSeekPath(int startX, int startY, int endX, int endY, int nSeek, out int nSeekNum)
            {
                // Runs a whole search in one call, capped at nSeek expansions. It returns the
                // destination node, or null when the cap is reached or the open list empties;
                // there is no closest-node fallback.
                if (startX == endX && startY == endY)
                {
                    Debuger.Wrn("起点即终点");
                    nSeekNum = 0;
                    return null;
                }
                // Grows the pool to nSeek * 5 + 9 nodes, keeps the grid size and advances the
                // tags.
                _Reset(nSeek, m_colNum, m_rowNum);

                m_nodeCount = 0;
                m_start.x = startX;
                m_start.y = startY;
                m_dest.x = endX;
                m_dest.y = endY;
                CNode node = _NewNode();
                node.col = startX;
                node.row = startY;
                node.knownCost = 0.0f;
                node.estimatCost = _Estimate(node.col, node.row);
                node.totalCost = node.estimatCost;
                node.parent = null;
                CNode retNode = null;
                _AppendToOpen(node);

                while (m_openList.Count > 0 && m_nodeCount < nSeek)
                {
                    node = _PopBestNode();
                    _AppendToClosed(node);
                    if (node.col == m_dest.x && node.row == m_dest.y)
                    {
                        retNode = node;
                        break;
                    }
                    _GenerateSuccessors(node);
                    m_nodeCount++;
                }
                // Counts expansions only; the destination node that ends the loop is not counted.
                nSeekNum = m_nodeCount;
                return retNode;
            }

            /// <summary>
            /// GetInflectionPoints(CNode acturalDest, out int len)新增接口版本
            /// 方便起立转换为地图中点的笛卡尔坐标
            /// </summary>
            /// <param name="acturalDest"></param>
            /// <param name="tileSizeX"></param>
            /// <param name="tileSizeY"></param>
            /// <returns></returns>
            public List<Vector3> GetInflectionPoints(CNode acturalDest, float tileSizeX, float tileSizeY)
            {
                // Same walk and same kept cells as the Vec2 overload, converted to world positions
                // in the shared m_path.
                m_path.Clear();
                CNode thisTimeNode = acturalDest;
                Vector2 P2 = Vector2.zero;
                Vector2 P1 = Vector2.zero;
                Vector2 P3 = Vector2.zero;
                Vector2 P = Vector2.zero;

                while (thisTimeNode.col != m_start.x || thisTimeNode.row != m_start.y)
                {
                    if (thisTimeNode.parent == null)
                    {
                        Debuger.Err("当前节点的父节点为空");
                        break;
                    }

                    // A zero P2 marks that no cell has been stored yet, as in the Vec2 overload.
                    if (P2 == Vector2.zero)
                    {
                        P2.Set(thisTimeNode.col, thisTimeNode.row);
                        // Tile centre on the x/z plane: col 3 with tileSizeX 2 gives x = 7. The
                        // position then goes through CMapSetting.FixMapPos before it is stored.
                        m_pathPos.Set((P2.x + 0.5f) * tileSizeX, 0.0f, (P2.y + 0.5f) * tileSizeY);
                        CMapSetting.FixMapPos(ref m_pathPos);

                        // Inserting at index 0 makes the finished list run from start to end, the
                        // reverse of the Vec2 overload.
                        m_path.Insert(0, m_pathPos);
                    }
                    else if (P2 != Vector2.zero && P1 == Vector2.zero)
                    {
                        P1.Set(thisTimeNode.col, thisTimeNode.row);//当前试探点
                        P = P2 - P1;//算出xy偏移量
                        m_pathPos.Set((P1.x + 0.5f) * tileSizeX, 0.0f, (P1.y + 0.5f) * tileSizeY);
                        CMapSetting.FixMapPos(ref m_pathPos);

                        m_path.Insert(0, m_pathPos);
                    }
                    else
                    {
                        P3.Set(thisTimeNode.col, thisTimeNode.row);
                        Vector2 PTEMP = P1 - P3;
                        P.Set(P3.x - thisTimeNode.parent.col, P3.y - thisTimeNode.parent.row);
                        // Stores P3 only where the step into it from P1 differs from the step on
                        // to its parent.
                        if (P != PTEMP)
                        {
                            m_pathPos.Set((P3.x + 0.5f) * tileSizeX, 0.0f, (P3.y + 0.5f) * tileSizeY);
                            CMapSetting.FixMapPos(ref m_pathPos);
                            m_path.Insert(0, m_pathPos);
                        }
                        P1.x = thisTimeNode.col;
                        P1.y = thisTimeNode.row;
                    }
                    thisTimeNode = thisTimeNode.parent;
                }

                // The start cell, or the node where the walk stopped, ends up first in the list.
                m_pathPos.Set((thisTimeNode.col + 0.5f) * tileSizeX, 0.0f, (thisTimeNode.row + 0.5f) * tileSizeY);
                CMapSetting.FixMapPos(ref m_pathPos);
                m_path.Insert(0, m_pathPos);
                return m_path;
            }
        }//end seeker class
    }
}
