using System;
using System.Collections.Generic;
using UnityEngine;

namespace Data.Containers
{
	/// <summary>
	/// Holds one container per data table and finds each container by its record type. Every
	/// container is created along with the instance, but a table can only be looked up once loadAll
	/// has loaded and registered it.
	/// </summary>
	public class GameDataManager
	{
		/// <summary>
		/// Built during static initialisation. The private constructor makes this the only
		/// instance, so every caller shares the same set of tables.
		/// </summary>
		public static readonly GameDataManager Instance = new GameDataManager ();
		//t_language begin
		public t_languageContainer t_languageContainer = new t_languageContainer ();
		//t_language end		//t_map begin
		public t_mapContainer t_mapContainer = new t_mapContainer ();
		//t_map end		//t_equip begin
		public t_equipContainer t_equipContainer = new t_equipContainer ();
		//t_equip end		//t_suit begin
		public t_suitContainer t_suitContainer = new t_suitContainer ();
		//t_suit end		//t_spawer begin
		public t_spawerContainer t_spawerContainer = new t_spawerContainer ();
		//t_spawer end		//t_randomnpc begin
		public t_randomnpcContainer t_randomnpcContainer = new t_randomnpcContainer ();
		//t_randomnpc end		//t_gift begin
		public t_giftContainer t_giftContainer = new t_giftContainer ();
		//t_gift end		//t_drop begin
		public t_dropContainer t_dropContainer = new t_dropContainer ();
		//t_drop end		//t_part begin
		public t_partContainer t_partContainer = new t_partContainer ();
		//t_part end		//t_soul begin
		public t_soulContainer t_soulContainer = new t_soulContainer ();
		//t_soul end		//t_transfor_gate begin
		public t_transfor_gateContainer t_transfor_gateContainer = new t_transfor_gateContainer ();
		//t_transfor_gate end		//t_goodevil begin
		public t_goodevilContainer t_goodevilContainer = new t_goodevilContainer ();
		//t_goodevil end		//t_npc begin
		public t_npcContainer t_npcContainer = new t_npcContainer ();
		//t_npc end		//t_wings begin
		public t_wingsContainer t_wingsContainer = new t_wingsContainer ();
		//t_wings end		//t_global begin
		public t_globalContainer t_globalContainer = new t_globalContainer ();
		//t_global end		//t_pet begin
		public t_petContainer t_petContainer = new t_petContainer ();
		//t_pet end		//t_pet_grow begin
		public t_pet_growContainer t_pet_growContainer = new t_pet_growContainer ();
		//t_pet_grow end		//t_role_ai begin
		public t_role_aiContainer t_role_aiContainer = new t_role_aiContainer ();
		//t_role_ai end		//t_title begin
		public t_titleContainer t_titleContainer = new t_titleContainer ();
		//t_title end		//t_main_task begin
		public t_main_taskContainer t_main_taskContainer = new t_main_taskContainer ();
		//t_main_task end		//t_daily_task begin
		public t_daily_taskContainer t_daily_taskContainer = new t_daily_taskContainer ();
		//t_daily_task end		//t_training_task begin
		public t_training_taskContainer t_training_taskContainer = new t_training_taskContainer ();
		//t_training_task end		//t_guide_task begin
		public t_guide_taskContainer t_guide_taskContainer = new t_guide_taskContainer ();
		//t_guide_task end		//t_challenge_task begin
		public t_challenge_taskContainer t_challenge_taskContainer = new t_challenge_taskContainer ();
		//t_challenge_task end		//t_family_task begin
		public t_family_taskContainer t_family_taskContainer = new t_family_taskContainer ();
		//t_family_task end		//t_branch_task begin
		public t_branch_taskContainer t_branch_taskContainer = new t_branch_taskContainer ();
		//t_branch_task end		//t_gift_back begin
		public t_gift_backContainer t_gift_backContainer = new t_gift_backContainer ();
		//t_gift_back end		//t_dungeon begin
		public t_dungeonContainer t_dungeonContainer = new t_dungeonContainer ();
		//t_dungeon end		//t_dart begin
		public t_dartContainer t_dartContainer = new t_dartContainer ();
		//t_dart end		//t_collection begin
		public t_collectionContainer t_collectionContainer = new t_collectionContainer ();
		//t_collection end		//t_chat_bubble begin
		public t_chat_bubbleContainer t_chat_bubbleContainer = new t_chat_bubbleContainer ();
		//t_chat_bubble end		//t_activity begin
		public t_activityContainer t_activityContainer = new t_activityContainer ();
		//t_activity end		//t_trial begin
		public t_trialContainer t_trialContainer = new t_trialContainer ();
		//t_trial end		//t_family begin
		public t_familyContainer t_familyContainer = new t_familyContainer ();
		//t_family end		//t_skytoken begin
		public t_skytokenContainer t_skytokenContainer = new t_skytokenContainer ();
		//t_skytoken end		//t_skill begin
		public t_skillContainer t_skillContainer = new t_skillContainer ();
		//t_skill end		//t_skill_effect begin
		public t_skill_effectContainer t_skill_effectContainer = new t_skill_effectContainer ();
		//t_skill_effect end		//t_skill_btn begin
		public t_skill_btnContainer t_skill_btnContainer = new t_skill_btnContainer ();
		//t_skill_btn end		//t_dynamic_award begin
		public t_dynamic_awardContainer t_dynamic_awardContainer = new t_dynamic_awardContainer ();
		//t_dynamic_award end		//t_mail begin
		public t_mailContainer t_mailContainer = new t_mailContainer ();
		//t_mail end		//t_function begin
		public t_functionContainer t_functionContainer = new t_functionContainer ();
		//t_function end		//t_chest begin
		public t_chestContainer t_chestContainer = new t_chestContainer ();
		//t_chest end		//t_storydialogue begin
		public t_storydialogueContainer t_storydialogueContainer = new t_storydialogueContainer ();
		//t_storydialogue end		//t_serial begin
		public t_serialContainer t_serialContainer = new t_serialContainer ();
		//t_serial end		//t_serial_bubble begin
		public t_serial_bubbleContainer t_serial_bubbleContainer = new t_serial_bubbleContainer ();
		//t_serial_bubble end		//t_storytips begin
		public t_storytipsContainer t_storytipsContainer = new t_storytipsContainer ();
		//t_storytips end		//t_vip begin
		public t_vipContainer t_vipContainer = new t_vipContainer ();
		//t_vip end		//t_guild begin
		public t_guildContainer t_guildContainer = new t_guildContainer ();
		//t_guild end		//t_authority begin
		public t_authorityContainer t_authorityContainer = new t_authorityContainer ();
		//t_authority end		//t_guild_skill begin
		public t_guild_skillContainer t_guild_skillContainer = new t_guild_skillContainer ();
		//t_guild_skill end		//t_recommend begin
		public t_recommendContainer t_recommendContainer = new t_recommendContainer ();
		//t_recommend end		//t_signdayreward begin
		public t_signdayrewardContainer t_signdayrewardContainer = new t_signdayrewardContainer ();
		//t_signdayreward end		//t_accumulatereward begin
		public t_accumulaterewardContainer t_accumulaterewardContainer = new t_accumulaterewardContainer ();
		//t_accumulatereward end		//t_onlinereward begin
		public t_onlinerewardContainer t_onlinerewardContainer = new t_onlinerewardContainer ();
		//t_onlinereward end		//t_lvreward begin
		public t_lvrewardContainer t_lvrewardContainer = new t_lvrewardContainer ();
		//t_lvreward end		//t_guide begin
		public t_guideContainer t_guideContainer = new t_guideContainer ();
		//t_guide end		//t_guide_step begin
		public t_guide_stepContainer t_guide_stepContainer = new t_guide_stepContainer ();
		//t_guide_step end		//t_player begin
		public t_playerContainer t_playerContainer = new t_playerContainer ();
		//t_player end		//t_job begin
		public t_jobContainer t_jobContainer = new t_jobContainer ();
		//t_job end		//t_rein begin
		public t_reinContainer t_reinContainer = new t_reinContainer ();
		//t_rein end		//t_property begin
		public t_propertyContainer t_propertyContainer = new t_propertyContainer ();
		//t_property end		//t_sound begin
		public t_soundContainer t_soundContainer = new t_soundContainer ();
		//t_sound end		//t_wnd_sound begin
		public t_wnd_soundContainer t_wnd_soundContainer = new t_wnd_soundContainer ();
		//t_wnd_sound end		//t_facade begin
		public t_facadeContainer t_facadeContainer = new t_facadeContainer ();
		//t_facade end		//t_dress begin
		public t_dressContainer t_dressContainer = new t_dressContainer ();
		//t_dress end		//t_skytower begin
		public t_skytowerContainer t_skytowerContainer = new t_skytowerContainer ();
		//t_skytower end		//t_intensify begin
		public t_intensifyContainer t_intensifyContainer = new t_intensifyContainer ();
		//t_intensify end		//t_robot begin
		public t_robotContainer t_robotContainer = new t_robotContainer ();
		//t_robot end		//t_robot_ai begin
		public t_robot_aiContainer t_robot_aiContainer = new t_robot_aiContainer ();
		//t_robot_ai end		//t_sensitive_word begin
		public t_sensitive_wordContainer t_sensitive_wordContainer = new t_sensitive_wordContainer ();
		//t_sensitive_word end		//t_display_setting begin
		public t_display_settingContainer t_display_settingContainer = new t_display_settingContainer ();
		//t_display_setting end		//t_player_filter begin
		public t_player_filterContainer t_player_filterContainer = new t_player_filterContainer ();
		//t_player_filter end		//t_effect begin
		public t_effectContainer t_effectContainer = new t_effectContainer ();
		//t_effect end		//t_store begin
		public t_storeContainer t_storeContainer = new t_storeContainer ();
		//t_store end		//t_motion begin
		public t_motionContainer t_motionContainer = new t_motionContainer ();
		//t_motion end		//t_black_shop begin
		public t_black_shopContainer t_black_shopContainer = new t_black_shopContainer ();
		//t_black_shop end		//t_cdkey_reward begin
		public t_cdkey_rewardContainer t_cdkey_rewardContainer = new t_cdkey_rewardContainer ();
		//t_cdkey_reward end		//t_pay begin
		public t_payContainer t_payContainer = new t_payContainer ();
		//t_pay end		//t_month_card begin
		public t_month_cardContainer t_month_cardContainer = new t_month_cardContainer ();
		//t_month_card end		//t_pray begin
		public t_prayContainer t_prayContainer = new t_prayContainer ();
		//t_pray end		//t_jackpot begin
		public t_jackpotContainer t_jackpotContainer = new t_jackpotContainer ();
		//t_jackpot end		//t_lottery begin
		public t_lotteryContainer t_lotteryContainer = new t_lotteryContainer ();
		//t_lottery end		//t_lottery_exchange begin
		public t_lottery_exchangeContainer t_lottery_exchangeContainer = new t_lottery_exchangeContainer ();
		//t_lottery_exchange end		//t_lottery_list begin
		public t_lottery_listContainer t_lottery_listContainer = new t_lottery_listContainer ();
		//t_lottery_list end		//t_fly begin
		public t_flyContainer t_flyContainer = new t_flyContainer ();
		//t_fly end		//t_hang_shop begin
		public t_hang_shopContainer t_hang_shopContainer = new t_hang_shopContainer ();
		//t_hang_shop end		//t_benediction begin
		public t_benedictionContainer t_benedictionContainer = new t_benedictionContainer ();
		//t_benediction end		//t_buff begin
		public t_buffContainer t_buffContainer = new t_buffContainer ();
		//t_buff end		//t_foreshow begin
		public t_foreshowContainer t_foreshowContainer = new t_foreshowContainer ();
		//t_foreshow end		//t_notify begin
		public t_notifyContainer t_notifyContainer = new t_notifyContainer ();
		//t_notify end		//t_platform_pay_id begin
		public t_platform_pay_idContainer t_platform_pay_idContainer = new t_platform_pay_idContainer ();
		//t_platform_pay_id end		//t_sceneeffect begin
		public t_sceneeffectContainer t_sceneeffectContainer = new t_sceneeffectContainer ();
		//t_sceneeffect end		//t_arena begin
		public t_arenaContainer t_arenaContainer = new t_arenaContainer ();
		//t_arena end		//t_rechargeforeshow begin
		public t_rechargeforeshowContainer t_rechargeforeshowContainer = new t_rechargeforeshowContainer ();
		//t_rechargeforeshow end		//t_diamond begin
		public t_diamondContainer t_diamondContainer = new t_diamondContainer ();
		//t_diamond end		//t_groove begin
		public t_grooveContainer t_grooveContainer = new t_grooveContainer ();
		//t_groove end		//t_diamond_set begin
		public t_diamond_setContainer t_diamond_setContainer = new t_diamond_setContainer ();
		//t_diamond_set end		//t_body begin
		public t_bodyContainer t_bodyContainer = new t_bodyContainer ();
		//t_body end		//t_talisman begin
		public t_talismanContainer t_talismanContainer = new t_talismanContainer ();
		//t_talisman end		//t_talisman_group begin
		public t_talisman_groupContainer t_talisman_groupContainer = new t_talisman_groupContainer ();
		//t_talisman_group end		//t_talent begin
		public t_talentContainer t_talentContainer = new t_talentContainer ();
		//t_talent end		//t_item begin
		public t_itemContainer t_itemContainer = new t_itemContainer ();
		//t_item end		//t_item_type begin
		public t_item_typeContainer t_item_typeContainer = new t_item_typeContainer ();
		//t_item_type end		//t_ride begin
		public t_rideContainer t_rideContainer = new t_rideContainer ();
		//t_ride end		//t_monster begin
		public t_monsterContainer t_monsterContainer = new t_monsterContainer ();

		/// <summary>
		/// Keyed by each container's BinType. The getters look up typeof(T) here, so T must be
		/// exactly the registered type; a base class or subclass of it finds nothing. Until loadAll
		/// runs this map is empty and every lookup logs an error.
		/// </summary>
		private Dictionary<Type, BaseContainer> t_containerMap = new Dictionary<Type, BaseContainer> ();

		private GameDataManager ()
		{}

		/// <summary>
		/// Loads and registers every table, one after another, in this fixed order. A table is
		/// registered only after its own load returns. If a load throws, that table and all later
		/// ones stay unregistered, and lookups on them log errors. Lookups made while this runs see
		/// only the tables registered so far.
		/// </summary>
		public void loadAll ()
		{
			// Emptied first so that a repeated loadAll does not throw on Add for keys that are
			// already present. The container objects are kept and reloaded, not replaced.
			t_containerMap.Clear ();
			//t_language begin
			this.t_languageContainer.loadDataFromBin ();
			// Add rather than the indexer. If two containers report the same BinType, Add throws
			// ArgumentException and stops the load, instead of one table silently replacing the
			// other. A new table needs both a field above and a load-and-add pair in this method.
			// Without the pair, its lookups always log an error.
			this.t_containerMap.Add (this.t_languageContainer.BinType, this.t_languageContainer);
			//t_language end			//t_map begin
			this.t_mapContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_mapContainer.BinType, this.t_mapContainer);
			//t_map end			//t_equip begin
			this.t_equipContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_equipContainer.BinType, this.t_equipContainer);
			//t_equip end			//t_suit begin
			this.t_suitContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_suitContainer.BinType, this.t_suitContainer);
			//t_suit end			//t_spawer begin
			this.t_spawerContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_spawerContainer.BinType, this.t_spawerContainer);
			//t_spawer end			//t_randomnpc begin
			this.t_randomnpcContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_randomnpcContainer.BinType, this.t_randomnpcContainer);
			//t_randomnpc end			//t_gift begin
			this.t_giftContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_giftContainer.BinType, this.t_giftContainer);
			//t_gift end			//t_drop begin
			this.t_dropContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_dropContainer.BinType, this.t_dropContainer);
			//t_drop end			//t_part begin
			this.t_partContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_partContainer.BinType, this.t_partContainer);
			//t_part end			//t_soul begin
			this.t_soulContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_soulContainer.BinType, this.t_soulContainer);
			//t_soul end			//t_transfor_gate begin
			this.t_transfor_gateContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_transfor_gateContainer.BinType, this.t_transfor_gateContainer);
			//t_transfor_gate end			//t_goodevil begin
			this.t_goodevilContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_goodevilContainer.BinType, this.t_goodevilContainer);
			//t_goodevil end			//t_npc begin
			this.t_npcContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_npcContainer.BinType, this.t_npcContainer);
			//t_npc end			//t_wings begin
			this.t_wingsContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_wingsContainer.BinType, this.t_wingsContainer);
			//t_wings end			//t_global begin
			this.t_globalContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_globalContainer.BinType, this.t_globalContainer);
			//t_global end			//t_pet begin
			this.t_petContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_petContainer.BinType, this.t_petContainer);
			//t_pet end			//t_pet_grow begin
			this.t_pet_growContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_pet_growContainer.BinType, this.t_pet_growContainer);
			//t_pet_grow end			//t_role_ai begin
			this.t_role_aiContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_role_aiContainer.BinType, this.t_role_aiContainer);
			//t_role_ai end			//t_title begin
			this.t_titleContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_titleContainer.BinType, this.t_titleContainer);
			//t_title end			//t_main_task begin
			this.t_main_taskContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_main_taskContainer.BinType, this.t_main_taskContainer);
			//t_main_task end			//t_daily_task begin
			this.t_daily_taskContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_daily_taskContainer.BinType, this.t_daily_taskContainer);
			//t_daily_task end			//t_training_task begin
			this.t_training_taskContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_training_taskContainer.BinType, this.t_training_taskContainer);
			//t_training_task end			//t_guide_task begin
			this.t_guide_taskContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_guide_taskContainer.BinType, this.t_guide_taskContainer);
			//t_guide_task end			//t_challenge_task begin
			this.t_challenge_taskContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_challenge_taskContainer.BinType, this.t_challenge_taskContainer);
			//t_challenge_task end			//t_family_task begin
			this.t_family_taskContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_family_taskContainer.BinType, this.t_family_taskContainer);
			//t_family_task end			//t_branch_task begin
			this.t_branch_taskContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_branch_taskContainer.BinType, this.t_branch_taskContainer);
			//t_branch_task end			//t_gift_back begin
			this.t_gift_backContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_gift_backContainer.BinType, this.t_gift_backContainer);
			//t_gift_back end			//t_dungeon begin
			this.t_dungeonContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_dungeonContainer.BinType, this.t_dungeonContainer);
			//t_dungeon end			//t_dart begin
			this.t_dartContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_dartContainer.BinType, this.t_dartContainer);
			//t_dart end			//t_collection begin
			this.t_collectionContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_collectionContainer.BinType, this.t_collectionContainer);
			//t_collection end			//t_chat_bubble begin
			this.t_chat_bubbleContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_chat_bubbleContainer.BinType, this.t_chat_bubbleContainer);
			//t_chat_bubble end			//t_activity begin
			this.t_activityContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_activityContainer.BinType, this.t_activityContainer);
			//t_activity end			//t_trial begin
			this.t_trialContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_trialContainer.BinType, this.t_trialContainer);
			//t_trial end			//t_family begin
			this.t_familyContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_familyContainer.BinType, this.t_familyContainer);
			//t_family end			//t_skytoken begin
			this.t_skytokenContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_skytokenContainer.BinType, this.t_skytokenContainer);
			//t_skytoken end			//t_skill begin
			this.t_skillContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_skillContainer.BinType, this.t_skillContainer);
			//t_skill end			//t_skill_effect begin
			this.t_skill_effectContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_skill_effectContainer.BinType, this.t_skill_effectContainer);
			//t_skill_effect end			//t_skill_btn begin
			this.t_skill_btnContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_skill_btnContainer.BinType, this.t_skill_btnContainer);
			//t_skill_btn end			//t_dynamic_award begin
			this.t_dynamic_awardContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_dynamic_awardContainer.BinType, this.t_dynamic_awardContainer);
			//t_dynamic_award end			//t_mail begin
			this.t_mailContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_mailContainer.BinType, this.t_mailContainer);
			//t_mail end			//t_function begin
			this.t_functionContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_functionContainer.BinType, this.t_functionContainer);
			//t_function end			//t_chest begin
			this.t_chestContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_chestContainer.BinType, this.t_chestContainer);
			//t_chest end			//t_storydialogue begin
			this.t_storydialogueContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_storydialogueContainer.BinType, this.t_storydialogueContainer);
			//t_storydialogue end			//t_serial begin
			this.t_serialContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_serialContainer.BinType, this.t_serialContainer);
			//t_serial end			//t_serial_bubble begin
			this.t_serial_bubbleContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_serial_bubbleContainer.BinType, this.t_serial_bubbleContainer);
			//t_serial_bubble end			//t_storytips begin
			this.t_storytipsContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_storytipsContainer.BinType, this.t_storytipsContainer);
			//t_storytips end			//t_vip begin
			this.t_vipContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_vipContainer.BinType, this.t_vipContainer);
			//t_vip end			//t_guild begin
			this.t_guildContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_guildContainer.BinType, this.t_guildContainer);
			//t_guild end			//t_authority begin
			this.t_authorityContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_authorityContainer.BinType, this.t_authorityContainer);
			//t_authority end			//t_guild_skill begin
			this.t_guild_skillContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_guild_skillContainer.BinType, this.t_guild_skillContainer);
			//t_guild_skill end			//t_recommend begin
			this.t_recommendContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_recommendContainer.BinType, this.t_recommendContainer);
			//t_recommend end			//t_signdayreward begin
			this.t_signdayrewardContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_signdayrewardContainer.BinType, this.t_signdayrewardContainer);
			//t_signdayreward end			//t_accumulatereward begin
			this.t_accumulaterewardContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_accumulaterewardContainer.BinType, this.t_accumulaterewardContainer);
			//t_accumulatereward end			//t_onlinereward begin
			this.t_onlinerewardContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_onlinerewardContainer.BinType, this.t_onlinerewardContainer);
			//t_onlinereward end			//t_lvreward begin
			this.t_lvrewardContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_lvrewardContainer.BinType, this.t_lvrewardContainer);
			//t_lvreward end			//t_guide begin
			this.t_guideContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_guideContainer.BinType, this.t_guideContainer);
			//t_guide end			//t_guide_step begin
			this.t_guide_stepContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_guide_stepContainer.BinType, this.t_guide_stepContainer);
			//t_guide_step end			//t_player begin
			this.t_playerContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_playerContainer.BinType, this.t_playerContainer);
			//t_player end			//t_job begin
			this.t_jobContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_jobContainer.BinType, this.t_jobContainer);
			//t_job end			//t_rein begin
			this.t_reinContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_reinContainer.BinType, this.t_reinContainer);
			//t_rein end			//t_property begin
			this.t_propertyContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_propertyContainer.BinType, this.t_propertyContainer);
			//t_property end			//t_sound begin
			this.t_soundContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_soundContainer.BinType, this.t_soundContainer);
			//t_sound end			//t_wnd_sound begin
			this.t_wnd_soundContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_wnd_soundContainer.BinType, this.t_wnd_soundContainer);
			//t_wnd_sound end			//t_facade begin
			this.t_facadeContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_facadeContainer.BinType, this.t_facadeContainer);
			//t_facade end			//t_dress begin
			this.t_dressContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_dressContainer.BinType, this.t_dressContainer);
			//t_dress end			//t_skytower begin
			this.t_skytowerContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_skytowerContainer.BinType, this.t_skytowerContainer);
			//t_skytower end			//t_intensify begin
			this.t_intensifyContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_intensifyContainer.BinType, this.t_intensifyContainer);
			//t_intensify end			//t_robot begin
			this.t_robotContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_robotContainer.BinType, this.t_robotContainer);
			//t_robot end			//t_robot_ai begin
			this.t_robot_aiContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_robot_aiContainer.BinType, this.t_robot_aiContainer);
			//t_robot_ai end			//t_sensitive_word begin
			this.t_sensitive_wordContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_sensitive_wordContainer.BinType, this.t_sensitive_wordContainer);
			//t_sensitive_word end			//t_display_setting begin
			this.t_display_settingContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_display_settingContainer.BinType, this.t_display_settingContainer);
			//t_display_setting end			//t_player_filter begin
			this.t_player_filterContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_player_filterContainer.BinType, this.t_player_filterContainer);
			//t_player_filter end			//t_effect begin
			this.t_effectContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_effectContainer.BinType, this.t_effectContainer);
			//t_effect end			//t_store begin
			this.t_storeContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_storeContainer.BinType, this.t_storeContainer);
			//t_store end			//t_motion begin
			this.t_motionContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_motionContainer.BinType, this.t_motionContainer);
			//t_motion end			//t_black_shop begin
			this.t_black_shopContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_black_shopContainer.BinType, this.t_black_shopContainer);
			//t_black_shop end			//t_cdkey_reward begin
			this.t_cdkey_rewardContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_cdkey_rewardContainer.BinType, this.t_cdkey_rewardContainer);
			//t_cdkey_reward end			//t_pay begin
			this.t_payContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_payContainer.BinType, this.t_payContainer);
			//t_pay end			//t_month_card begin
			this.t_month_cardContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_month_cardContainer.BinType, this.t_month_cardContainer);
			//t_month_card end			//t_pray begin
			this.t_prayContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_prayContainer.BinType, this.t_prayContainer);
			//t_pray end			//t_jackpot begin
			this.t_jackpotContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_jackpotContainer.BinType, this.t_jackpotContainer);
			//t_jackpot end			//t_lottery begin
			this.t_lotteryContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_lotteryContainer.BinType, this.t_lotteryContainer);
			//t_lottery end			//t_lottery_exchange begin
			this.t_lottery_exchangeContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_lottery_exchangeContainer.BinType, this.t_lottery_exchangeContainer);
			//t_lottery_exchange end			//t_lottery_list begin
			this.t_lottery_listContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_lottery_listContainer.BinType, this.t_lottery_listContainer);
			//t_lottery_list end			//t_fly begin
			this.t_flyContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_flyContainer.BinType, this.t_flyContainer);
			//t_fly end			//t_hang_shop begin
			this.t_hang_shopContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_hang_shopContainer.BinType, this.t_hang_shopContainer);
			//t_hang_shop end			//t_benediction begin
			this.t_benedictionContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_benedictionContainer.BinType, this.t_benedictionContainer);
			//t_benediction end			//t_buff begin
			this.t_buffContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_buffContainer.BinType, this.t_buffContainer);
			//t_buff end			//t_foreshow begin
			this.t_foreshowContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_foreshowContainer.BinType, this.t_foreshowContainer);
			//t_foreshow end			//t_notify begin
			this.t_notifyContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_notifyContainer.BinType, this.t_notifyContainer);
			//t_notify end			//t_platform_pay_id begin
			this.t_platform_pay_idContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_platform_pay_idContainer.BinType, this.t_platform_pay_idContainer);
			//t_platform_pay_id end			//t_sceneeffect begin
			this.t_sceneeffectContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_sceneeffectContainer.BinType, this.t_sceneeffectContainer);
			//t_sceneeffect end			//t_arena begin
			this.t_arenaContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_arenaContainer.BinType, this.t_arenaContainer);
			//t_arena end			//t_rechargeforeshow begin
			this.t_rechargeforeshowContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_rechargeforeshowContainer.BinType, this.t_rechargeforeshowContainer);
			//t_rechargeforeshow end			//t_diamond begin
			this.t_diamondContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_diamondContainer.BinType, this.t_diamondContainer);
			//t_diamond end			//t_groove begin
			this.t_grooveContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_grooveContainer.BinType, this.t_grooveContainer);
			//t_groove end			//t_diamond_set begin
			this.t_diamond_setContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_diamond_setContainer.BinType, this.t_diamond_setContainer);
			//t_diamond_set end			//t_body begin
			this.t_bodyContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_bodyContainer.BinType, this.t_bodyContainer);
			//t_body end			//t_talisman begin
			this.t_talismanContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_talismanContainer.BinType, this.t_talismanContainer);
			//t_talisman end			//t_talisman_group begin
			this.t_talisman_groupContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_talisman_groupContainer.BinType, this.t_talisman_groupContainer);
			//t_talisman_group end			//t_talent begin
			this.t_talentContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_talentContainer.BinType, this.t_talentContainer);
			//t_talent end			//t_item begin
			this.t_itemContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_itemContainer.BinType, this.t_itemContainer);
			//t_item end			//t_item_type begin
			this.t_item_typeContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_item_typeContainer.BinType, this.t_item_typeContainer);
			//t_item_type end			//t_ride begin
			this.t_rideContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_rideContainer.BinType, this.t_rideContainer);
			//t_ride end			//t_monster begin
			this.t_monsterContainer.loadDataFromBin ();
			this.t_containerMap.Add (this.t_monsterContainer.BinType, this.t_monsterContainer);
			//t_monster end
		}

        /// <summary>
        /// Returns the record with id key from table T. It returns null when the table is
        /// unregistered, when K is not the table's key type, or when the id is absent. Each of
        /// these misses also writes an error to the Unity log.
        /// </summary>
        public T GetBin<T, K>(K key) where T : BaseBin
        {
            Type config = typeof(T);
            if (this.t_containerMap.ContainsKey(config))
            {
				BaseContainer bc = this.t_containerMap[config];
				// The as-cast needs the exact generic arguments. A map built as Dictionary<int, T>
				// casts to null when K is long. So GetBin<T, long>(5) on an int-keyed table ends
				// in the same error log as a missing id, not in an exception.
				System.Collections.Generic.Dictionary<K,T> map = bc.getMap() as System.Collections.Generic.Dictionary<K, T>;
				
                // For a reference-type K, a null key makes ContainsKey throw ArgumentNullException
                // before the log line is reached.
                if (map != null && map.ContainsKey(key))
                {
                    return map[key];
                }
            }
			// Reached for all three kinds of miss; the message does not say which one happened.
			Debug.LogError("can not find Bin > " + config.Name + " id > " + key);
			// Always null here, because the BaseBin constraint makes T a class type. Callers must
			// check the result before using it.
			return default(T);
            
        }

        /// <summary>
        /// Returns the full record list of table T. It returns null when the table is unregistered
        /// or when its list is not a List&lt;T&gt;, and that miss logs an error.
        /// </summary>
        public System.Collections.Generic.List<T> GetBinList<T>() where T : BaseBin
        {
            Type config = typeof(T);
            if (this.t_containerMap.ContainsKey(config))
            {
                BaseContainer bc = this.t_containerMap[config];
                // The cast hands back the same object getList returned, and no copy is made here.
                // Any change a caller makes to the returned list is made to that object.
                System.Collections.Generic.List<T> list = bc.getList() as System.Collections.Generic.List<T>;
				
                // An existing list is returned even when it holds zero entries; only null counts
                // as missing.
                if (list != null)
                {
                    return list;
                }
            }
			Debug.LogError("can not find Bin > " + config.Name);
			// Callers that iterate the result need a null check first.
			return null;
        }
	}
}
