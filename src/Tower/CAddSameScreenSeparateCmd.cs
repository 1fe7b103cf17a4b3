/*
 * Works through a counted run of same-screen entities a few per frame. The first Execute reads a
 * 16-bit count from the shared binary stream, and each call runs the base command for up to
 * m_preFrameCount entries. IsFinish turns true once none remain, and Reset clears the count so the
 * next Execute reads a new one.
 */
using System;
using UnityEngine;

namespace Tower
{
    class CAddSameScreenSeparateCmd : CSeparateCommand
    {
        public static int T_PLAYER = 1;
        public static int T_MONSTER = 2;
        public static int T_NPC = 3;
        public static int T_PET = 4;

        public static int T_GOODS = 5;

        public static int T_TRANSFER_GATE = 6;

        public static int T_ESCORT = 7;

        public static int T_COLLECTION = 8;

        public static int T_STATUE = 9;

        public static int T_FAY_BOARD = 10;

        bool m_valid;
        /// <summary>
        /// Entries handled per Execute call; 1 until SetCountAndType changes it.
        /// </summary>
        int m_preFrameCount = 1;
        int m_len = -1;   // 实体长度
        int m_type = -1;  // 实体类型
        public CAddSameScreenSeparateCmd()
        {
        }

        public override void FakeCtr(IParam param)
        {
            this.m_len = -1;
            this.m_valid = false;
        }

        public override bool NeedCache()
        {
            return true;
        }

        public override bool IsValidCommand()
        {
            return this.m_valid;
        }

        public override void Execute()
        {
            // -1 means the count has not been read, so it is taken from the stream only once after
            // each Reset or FakeCtr.
            if (this.m_len == -1)
            {
                this.m_len = BinaryStreamReader.Singleton.ReadInt16();
            }
            // Counts below zero or above 100000 are logged and become zero, which finishes the
            // command with no entries run.
            if (this.m_len < 0 || this.m_len > 100000)
            {
                Debuger.Log("同屏实体长度异常: " + this.m_len);
                this.m_len = 0;
            }
            // Example: 3 per frame and 7 entries run 3, 3, then 1 across three calls.
            int n = System.Math.Min(this.m_preFrameCount, this.m_len);

            for (int i = 0; i < n; i++)
            {
                base.Execute();
                this.m_len--;
            }

            if (this.m_len == 0)
            {
                this.m_valid = false;
            }
        }

        public override bool IsFinish()
        {
            return this.m_len <= 0;
        }

        public void SetCountAndType(int count,int type)
        {
            this.m_preFrameCount = count;
            this.m_type = type;
        }

        public override void Reset()
        {
            base.Reset();
            this.m_valid = true;
            this.m_len = -1;
        }
    }
}
