/*
 * Holds static, shared parameter objects, so each field refers to one instance that every user
 * reads and overwrites. sCloseWndParam is created when the class initializes; all the other fields
 * stay null until Initialize runs. CRoleLuaInitOverParam collects equipment and fashion model ids
 * by slot position and copies them out into int arrays.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Tower;
using static Tower.StaticParam;

namespace Tower
{
	public class LuaParam
	{

		public static CAIAttackMoveParam RoleUseSkillParam;     	//使用技能
		public static CAIMisstionParam RoleMissionParam;     		//任务
		public static CNewAIParam RoleChangeDefenderParam;   		//换守点
		public static CNewAIParam RoleHangUpParam;				 	//挂机

		public static BoolParam RoleHangUpTipParam;     			//挂机倒计时通知
		public static CAICMMParam RoleCrossMapMoveParam;			//跨地图移动
		public static CAIMoveParam RoleMoveParam;					//移动
		public static CGangWarParam GangWarParam;					//帮战
		public static BoolParam TogglePauseAllAIParam;

		public static CAIListParam AiListParam;					// ai参数
		public static CAIPlaySerialParam AIPlaySerialParam;		//播放剧情表演（镜头效果版）
		public static CMountWingsUpDownEventParam MountWingsUpDownEventParam;
		public static MountWingsUpDownRoleParam _MountWingsUpDownRoleParam;

		public static LuaParam.CPlayerChangeEquipParam PlayerChagneEquipParam;// 临时背景替换用的
		public static LuaParam.CRoleLuaInitOverParam RoleLuaInitOverParam;// 人物光效初始化
		public static CPhases sPhases;			//AI指令阶段

		//界面
		public static CloseWndParam sCloseWndParam = new CloseWndParam();
		
		/// <summary>
		/// Must run before the fields are read. Calling it again replaces every instance except
		/// sCloseWndParam, so references taken earlier stop seeing new writes.
		/// </summary>
		public static void Initialize()
		{
			RoleUseSkillParam = new CAIAttackMoveParam();
			RoleMissionParam = new CAIMisstionParam();
			RoleChangeDefenderParam = new CNewAIParam();
			// Hang-up and change-defender share one CNewAIParam object, so data written through
			// either field is seen through the other.
			RoleHangUpParam = RoleChangeDefenderParam;
			RoleHangUpTipParam = new BoolParam();
			RoleCrossMapMoveParam = new CAICMMParam();
			RoleMoveParam = new CAIMoveParam();
			GangWarParam = new CGangWarParam();
			TogglePauseAllAIParam = new BoolParam();
			AiListParam = new CAIListParam();
			AIPlaySerialParam = new CAIPlaySerialParam();
			MountWingsUpDownEventParam = new CMountWingsUpDownEventParam();
			_MountWingsUpDownRoleParam = new MountWingsUpDownRoleParam();
			PlayerChagneEquipParam = new CPlayerChangeEquipParam();
			RoleLuaInitOverParam = new CRoleLuaInitOverParam();
			sPhases = new CPhases();
		}

		public class CRoleLuaInitOverParam : IParam
		{
			public CRoleLuaInitOverParam()
			{
				
			}
			//一次性替换全部装备信息
			[NoToLua]
			private Dictionary<int, int> equipList;

			[NoToLua]
			private Dictionary<int, int> fashionList;

			
			//一次性获取所有装备信息
			[NoToLua]
			public void GetEquip(ref int[] equips)
			{
				// A null array is replaced by a new 12-slot array. An array that is passed in
				// keeps its old values in any slot that is not written below, because it is not
				// cleared.
				if (equips == null)
					equips = new int[12];
				if (equipList == null)
					return;
				foreach(KeyValuePair<int, int> kp in equipList)
				{
					equips[kp.Key] = kp.Value;
				}
			}

			//一次性获取所有时装信息
			[NoToLua]
			public void GetFashion(ref int[] fashions)
			{
				// A null array is replaced by a new 2-slot array; an array that is passed in is
				// not cleared first.
				if (fashions == null)
					fashions = new int[2];
				if (fashionList == null)
					return;
				foreach(KeyValuePair<int, int> kp in fashionList)
				{
					int key = kp.Key;
					// Positions outside the array are logged and skipped. With a 2-slot array,
					// keys -1 and 2 are skipped, while keys 0 and 1 are written.
					if (key < 0 || key >= fashions.Length)
					{
						Debuger.Log("时装数据越界，请检查服务器发来的数据是否正确,key" + key);
						continue;
					}
					fashions[key] = kp.Value;
				}
			}

			//一次性替换全部装备信息
			public void AddEquip(int pos, int modeId)
			{
				// The map is created on first use, so the Get methods leave the arrays unchanged
				// until the first Add. A repeated pos overwrites: AddEquip(3,10) then
				// AddEquip(3,11) leaves 11.
				if (this.equipList == null)
					this.equipList = new Dictionary<int, int>();
				if (!equipList.ContainsKey(pos))
					equipList.Add(pos, modeId);
				else
					equipList[pos] = modeId;
			}

			public void AddFashion(int pos, int modeId)
			{
				if (this.fashionList == null)
					this.fashionList = new Dictionary<int, int>();
				if (!fashionList.ContainsKey(pos))
					fashionList.Add(pos, modeId);
				else
					fashionList[pos] = modeId;
			}
			
			/// <summary>
			/// Empties both maps but keeps them allocated, so the shared instance can be filled
			/// again.
			/// </summary>
			public void Clear()
			{
				if (equipList != null)
					equipList.Clear();
				if (fashionList != null)
					fashionList.Clear();
			}
		}
		//一次性更换部位
		public class CPlayerChangeEquipParam : IParam
		{
			public int pos;
			public int modId;
		}
	}
}
