#!/usr/bin/env python3
"""Writes the game data tables t_xxxBean.bytes that GameDataManager.loadAll reads.

Run from anywhere: python3 content/bundles/make_tables.py

Format (what Data.DataInputStream reads): rows back to back with no header or count; in each row
the columns in the order of the bean's LoadData; ReadInt = 4-byte big-endian int, ReadUTF = 2-byte
big-endian byte length + modified UTF-8 (Java's writeUTF).
Column names and types are taken from the beans' LoadData bodies (src/Data/Beans/*.cs); the table
list from GameDataManager.loadAll. A column left out of a row below is 0 or "".
Layout (asset bundle = folder, asset name = file name without extension): the containers load
bundle "t_xxxBean.bytes", asset "t_xxxBean", so each table goes to t_xxxBean.bytes/t_xxxBean.bytes.
Every table that loadAll reads is written; a table with no rows below is an empty file.
"""
import glob
import os
import re
import struct

HERE = os.path.dirname(os.path.abspath(__file__))
SRC = os.path.join(HERE, '..', '..', 'src', 'Data')

ROWS = {
    'map': [
        dict(t_id=1, t_mapId=1, t_mapName='新手村', t_maxNum=200, t_width=6400, t_height=3200, t_map_file_id=1,
             t_mapFile='map_01', t_bundleFile='mapgrid_01.bytes', t_start_point='32,0,16', t_start_direction='0,0,1',
             t_bgm='snd_bgm_01', t_blood_display=1, t_revive='32,0,16', t_use_transmission=1, t_use_revive=1,
             t_door='2', t_map_level=1, t_maplv_show='1级', t_map_minituji='minimap', t_map_minimapzy='minimap_01',
             t_minimap_width=256, t_minimap_height=128, t_map_hpshow=1, t_map_point='32+11', t_ai='0+800',
             t_can_revenge=1, t_map_show=1, t_auto_fight=1, t_auto_task=1, t_can_exitbutton=1,
             t_mapdes_altas='mapdes', t_mapdes_img='map_01'),
        dict(t_id=2, t_mapId=2, t_mapName='落霞谷', t_maxNum=200, t_width=9600, t_height=4800, t_map_file_id=2,
             t_mapFile='map_02', t_bundleFile='mapgrid_02.bytes', t_start_point='8,0,8', t_start_direction='1,0,0',
             t_bgm='snd_bgm_02', t_blood_display=1, t_revive='8,0,8', t_use_transmission=1, t_use_revive=1,
             t_door='1', t_map_level=10, t_maplv_show='10级', t_map_minituji='minimap', t_map_minimapzy='minimap_02',
             t_minimap_width=256, t_minimap_height=128, t_map_hpshow=1, t_map_point='8+6', t_ai='0+1000',
             t_can_revenge=1, t_map_show=1, t_auto_fight=1, t_auto_task=1, t_can_exitbutton=1,
             t_mapdes_altas='mapdes', t_mapdes_img='map_02'),
    ],
    # key = "transfer level+level"
    'player': [dict(t_level='0+%d' % lv, t_small_level=lv, t_level_max=80, t_exp=100 * lv * lv, t_on_safe=1,
                    t_maxhp=1000 + 200 * lv, t_attack_up=60 + 10 * lv, t_attack_down=40 + 8 * lv,
                    t_def_up=30 + 5 * lv, t_def_down=20 + 4 * lv, t_crit=10, t_crit_oppose=10, t_hit=100,
                    t_dodage=50, t_hit_rate=9000, t_Critdamage=15000, t_talent_point=lv // 5)
               for lv in range(1, 11)],
    'monster': [
        dict(t_id=1001, t_type=1, t_category=1, t_level=2, t_name='野狼', t_head_atlas='head_monster', t_head='head_1001',
             t_resources_name='mod_monster_wolf', t_resources_tidai='mod_monster_default', t_skill='2001', t_life_number=1,
             t_maxhp=500, t_attack_up=30, t_attack_down=20, t_def_up=10, t_def_down=5, t_hit=80, t_dodage=20,
             t_warning_range='500', t_speed=300, t_experience_value=20, t_pursue_range=800, t_scene_pursue_range=1200,
             t_corpse_disappear_time=3000, t_die_act='die', t_ascription='1', t_camp=2, t_mod_pro='100'),
        dict(t_id=1002, t_type=1, t_category=1, t_level=5, t_name='山贼', t_head_atlas='head_monster', t_head='head_1002',
             t_resources_name='mod_monster_bandit', t_resources_tidai='mod_monster_default', t_skill='2001', t_life_number=1,
             t_maxhp=1200, t_attack_up=60, t_attack_down=45, t_def_up=20, t_def_down=12, t_hit=90, t_dodage=30,
             t_warning_range='600', t_speed=320, t_experience_value=50, t_pursue_range=800, t_scene_pursue_range=1200,
             t_corpse_disappear_time=3000, t_die_act='die', t_ascription='1', t_camp=2, t_mod_pro='100'),
        dict(t_id=1003, t_type=3, t_category=2, t_level=10, t_name='狼王', t_head_atlas='head_monster', t_head='head_1003',
             t_resources_name='mod_boss_wolfking', t_resources_tidai='mod_monster_default', t_skill='2002', t_life_number=1,
             t_maxhp=20000, t_attack_up=200, t_attack_down=150, t_def_up=80, t_def_down=60, t_hit=120, t_dodage=40,
             t_warning_range='800', t_speed=280, t_experience_value=800, t_pursue_range=1200, t_scene_pursue_range=2000,
             t_corpse_disappear_time=5000, t_die_act='die', t_ascription='2', t_camp=2, t_mod_pro='150', t_boss_type=1),
    ],
    'npc': [
        dict(t_id=2001, t_name='村长', t_map_name='新手村', t_model='mod_npc_elder', t_model_temp='mod_npc_default',
             t_npc_type=1, t_npc_dialog='年轻人，村外的野狼越来越多了。', t_npc_button='接受任务', t_npc_function='1+2',
             t_npc_sound='snd_npc_elder'),
        dict(t_id=2002, t_name='镖师', t_map_name='新手村', t_model='mod_npc_escort', t_model_temp='mod_npc_default',
             t_npc_type=2, t_npc_dialog='押镖路上多加小心。', t_npc_button='押镖', t_npc_function='3',
             t_npc_sound='snd_npc_escort'),
    ],
    'skill': [
        dict(t_skill_id='1001', t_type_id=1, t_name='普通攻击', t_discribe=0, t_trigger='1+800', t_ref_target='6+2',
             t_distance=200, t_action='attack01', t_action_time='800', t_skill_acts='1+800+attack01', t_delay=300,
             t_effect_id='10011', t_use_sound=1, t_skill_max=1, t_skill_power=100),
        # [combat] t_teleport 1: a dash to a target beyond t_distance, within t_distance + 400 (t_teleport_behavior
        # "speed+extra reach+least length+cool-down ms"; t_teleport_show "action+effect kind+t_effect id+t_sound id")
        dict(t_skill_id='1002', t_type_id=2, t_name='烈火剑法', t_discribe=0, t_trigger='1+5000', t_ref_target='6+2',
             t_teleport=1, t_teleport_behavior='1500+400+100+3000', t_teleport_show='attack02+1+10011+0',
             t_distance=300, t_action='attack02', t_action_time='1000', t_skill_acts='1+1000+attack02', t_delay=500,
             t_effect_id='10021', t_use_sound=2, t_skill_max=10, t_skill_power=250, t_skillup_lvneed=5),
        dict(t_skill_id='2001', t_type_id=1, t_name='撕咬', t_discribe=0, t_trigger='1+1500', t_ref_target='6+2',
             t_distance=150, t_action='attack01', t_action_time='800', t_skill_acts='1+800+attack01', t_delay=300,
             t_effect_id='20011', t_use_sound=1, t_skill_max=1, t_skill_power=100),
        dict(t_skill_id='2002', t_type_id=1, t_name='狼王咆哮', t_discribe=0, t_trigger='1+1500', t_ref_target='6+2',
             t_distance=200, t_action='attack01', t_action_time='800', t_skill_acts='1+800+attack01', t_delay=300,
             t_effect_id='20012', t_use_sound=1, t_skill_max=1, t_skill_power=300),
    ],
    'skill_effect': [
        dict(t_skill_effect_id=10011, t_effect_type=1, t_effect_class=1, t_effect_negative=1, t_effect_target='6+2',
             t_hit_sound=3, t_effect_delay='0', t_shake_camera='0+0+0'),
        dict(t_skill_effect_id=10021, t_effect_type=1, t_effect_class=1, t_effect_negative=1, t_effect_target='6+2',
             t_effect_sound=2, t_hit_sound=3, t_buff='1001+1002', t_effect_delay='0', t_shake_camera='20+10+10'),
        dict(t_skill_effect_id=20011, t_effect_type=1, t_effect_class=1, t_effect_negative=1, t_effect_target='6+2',
             t_hit_sound=3, t_effect_delay='0', t_shake_camera='0+0+0'),
        dict(t_skill_effect_id=20012, t_effect_type=1, t_effect_class=1, t_effect_negative=1, t_effect_target='6+2',
             t_hit_sound=3, t_effect_delay='0', t_shake_camera='30+10+10'),
    ],
    'buff': [
        dict(t_buff_id=1001, t_buff_source=1, t_buff_type=2, t_buff_owner_type=1, t_buff_during=3000, t_buff_gap=1000,
             t_buff_value='50', t_buff_section=1, t_sum_type='1', t_owner_time_type=1, t_buff_name='灼烧',
             t_ico_tuji='buff', t_ico='buff_1001', t_buff_description_value='50'),
        dict(t_buff_id=124001, t_buff_source=1, t_buff_type=1, t_buff_owner_type=1, t_buff_during=0, t_buff_value='0',
             t_buff_section=1, t_sum_type='1', t_owner_time_type=1, t_buff_name='新手保护', t_ico_tuji='buff',
             t_ico='buff_124001', t_buff_description_value='0'),
        # [combat] t_buff_type 3 stuns (the game server stand-in): a coma of t_buff_during ms, the action
        # t_buff_value and the effect t_buff_addEffect (t_effect)
        dict(t_buff_id=1002, t_buff_source=1, t_buff_type=3, t_buff_owner_type=1, t_buff_during=2000, t_buff_value='xuanyun',
             t_buff_section=1, t_sum_type='1', t_owner_time_type=1, t_buff_addEffect=10030, t_buff_name='眩晕',
             t_ico_tuji='buff', t_ico='buff_1002', t_buff_description_value='2'),
    ],
    'item': [
        dict(t_id=-1, t_name='金币', t_type=1, t_max=999999999, t_describe='通用货币', t_default=2,
             t_drop_model='mod_drop_coin', t_item_drop_icon='item_gold', t_item_drop_icon_set='icon_item',
             t_item_icon='item_gold', t_item_icon_set='icon_item', t_can_drop=1),
        dict(t_id=-2, t_name='元宝', t_type=1, t_max=999999999, t_describe='充值货币', t_default=4,
             t_drop_model='mod_drop_ingot', t_item_drop_icon='item_ingot', t_item_drop_icon_set='icon_item',
             t_item_icon='item_ingot', t_item_icon_set='icon_item', t_can_drop=1),
        dict(t_id=-4, t_name='绑定元宝', t_type=1, t_max=999999999, t_describe='绑定货币', t_default=3,
             t_drop_model='mod_drop_ingot', t_item_drop_icon='item_bindingot', t_item_drop_icon_set='icon_item',
             t_item_icon='item_bindingot', t_item_icon_set='icon_item', t_can_drop=1),
        dict(t_id=1001, t_name='小还丹', t_type=2, t_can_use=1, t_max=99, t_sell=1, t_sell_price=10, t_level=1,
             t_describe='恢复200点生命', t_default=1, t_drop_model='mod_drop_potion', t_item_drop_icon='item_1001',
             t_item_drop_icon_set='icon_item', t_item_icon='item_1001', t_item_icon_set='icon_item', t_can_drop=1,
             t_cooldown=1000, t_item_parameter='200'),  # [ai] HP the stand-in server heals on use
        dict(t_id=1101, t_name='传送符', t_type=2, t_can_use=1, t_max=99, t_sell=1, t_sell_price=20, t_level=1,
             t_describe='传送到指定地点', t_default=2, t_drop_model='mod_drop_scroll', t_item_drop_icon='item_1101',
             t_item_drop_icon_set='icon_item', t_item_icon='item_1101', t_item_icon_set='icon_item', t_can_drop=1),
        dict(t_id=1201, t_name='复活丹', t_type=2, t_can_use=1, t_max=99, t_sell=1, t_sell_price=50, t_level=1,
             t_describe='原地复活', t_default=3, t_drop_model='mod_drop_potion', t_item_drop_icon='item_1201',
             t_item_drop_icon_set='icon_item', t_item_icon='item_1201', t_item_icon_set='icon_item', t_can_drop=1),
    ],
    'language': [dict(t_id=k, t_content=v) for k, v in [
        (100342, '您已被禁言，解禁时间：{0}'), (101010, '目标地图无法到达'), (101024, '安全区内不能攻击'),
        (102036, '不能攻击新手玩家'), (103008, '当前模式下不能攻击该目标'), (103009, '技能释放失败'),
        (110021, '生命上限+{0}'), (110022, '攻击上限+{0}'), (110023, '攻击下限+{0}'), (110024, '防御上限+{0}'),
        (110025, '防御下限+{0}'), (110026, '暴击+{0}'), (110027, '韧性+{0}'), (110028, '命中+{0}'), (110029, '闪避+{0}'),
        (110031, '经验+{0}'), (110032, '金币+{0}'), (111018, '{0}万/{1}万'), (111019, '{0}/{1}万'), (114005, '系统频道不能发言'),
        # the chat channels' names by EChannelType (114006 + channel: All .. Party)
        (114006, '综合'), (114007, '世界'), (114008, '系统'), (114009, '队伍'), (114010, '喇叭'), (114011, '私聊'), (114012, '帮派'),
        (114019, '发送内容不能为空'), (114020, '喇叭请在下方输入框发送'), (114021, '喇叭请在下方输入框发送'),
        (114022, '没有喇叭，是否花费{0}元宝购买？'), (114025, '点击输入聊天内容'), (114026, '请输入队伍聊天内容'),
        (114027, '请输入帮派聊天内容'), (114029, '请输入世界聊天内容'), (114030, 'ffd800'), (114031, '系统消息'),
        (114032, '帮派消息'), (114041, '搜索条件不能为空'), (114044, '无法发送语音，请确认是否已连接设备或拥有权限'),
        (115012, '{0}的{1}'), (116020, '我在'), (116248, '语音时间过短，发送语音消息失败'), (120028, '您已进入泡点区域'),
        (120029, '您已离开泡点区域'), (121010, '与{0}聊天中'), (121022, '请选择好友'), (121043, '请先选择聊天对象'),
        (121100, '等级不足，无法发言'), (123326, '秒后可以发送消息'), (138001, '提交成功，感谢您的反馈'),
        (181006, '聊天内容包含敏感词，消息发送失败'), (210015, '聊天服务器异常，消息发送失败'),
        # [sound and settings] the settings window's labels (LanguageContent on its prefab fills them by id)
        (130101, '背景音乐'), (130102, '游戏音效')]],
    # [move] 10373: the flight's view effects (CFlyActivity), '+'-separated t_effect ids
    'global': [dict(t_id=k, t_int_param=v) if isinstance(v, int) else dict(t_id=k, t_string_param=v) for k, v in [
        (10002, 5000), (10007, 10), (10028, 150), (10035, 200), (10050, 1201), (10062, 1000), (10066, 'ff0000'),
        (10070, 110), (10078, '1001'), (10079, '1101'), (10083, 3000), (10094, 1000), (10104, 100), (10105, 60),
        (10106, 60), (10111, 30), (10118, 45), (10119, 'ffd800'), (10126, 1001), (10132, 500), (10164, 1000),
        (10177, 5), (10197, 200), (10210, 800), (10211, 200), (10215, 10), (10218, 300), (10221, 'ffffff'),
        (10222, '00ff00'), (10223, '0096ff'), (10224, 'c800ff'), (10225, 'ff8c00'), (10230, 100), (10243, ''),
        (10254, '300+0.1+0.05'), (10264, '-1+-2+-4'), (10268, '0+180+0'), (10283, 1), (10301, '1+3'),
        (10373, '20021'), (10375, 'http://127.0.0.1:8080/feedback'), (10376, 0),
        # the chat cool-downs, 'channel+ms' joined by ';' (ChatService)
        (10379, '1+2000;3+2000;6+2000'),
        # [ai] CDefinition.GLOBAL_CONFIG (escort): deliver distance (1/100), deliver NPC's map, follow distance
        (19001, 300), (19002, 1), (19003, 300)]],
    # [cut-scenes] a cut-scene by id (CAIPlaySerial: PlaySerial, or a CAIList step "2+id"): t_name is the
    # sequence's bundle (content/bundles/<t_name>, CSerialManager.Play); t_is_hide 1 hides the map camera and the UI
    'serial': [dict(t_id=1, t_name='serial_intro', t_is_hide=1)],
    # t_end_ai: the EAIType values (Tower/EAIType.cs) that the input stops
    # ([ai] 20, InputHangUpEvent, stops 5 HangUp too: hang-up off, or a new hang-up, ends the running one)
    # [move] 15 InputMoveEvent ends a move AI still running (1 Move): a new joystick or tap move replaces it
    'role_ai': [dict(t_id=k, t_end_ai=v) for k, v in [
        (8, '4+5+6+7+11'), (10, '2+4+5+6+11'), (11, '2+4+5+6+10'), (12, '1+2+4+5+6+7+8+10+11'), (13, '4+5+6+7+8'),
        (14, '1+2+4+5+6+7+8+10+11'), (15, '1+2+4+5+6+7+8+10+11'), (16, '1+4+5+6+7+10+11'), (17, '3'),
        (18, '1+2+4+5+7+10+11'), (19, '1+2+4+5+6+7'), (20, '1+2+4+5+6+7+8+10+11'), (21, '1+2+5+6+7+8+10+11'),
        (22, '1+2+4+5+6+8+10+11'), (23, '1+2+4+5+6+7+8+10+11'), (24, '1+2+4+5+6+7+8+10+11')]],
    # [combat] skill buttons by t_skill.t_type_id; the AI (CAIHangUp._GetBestSkill) takes the usable skill
    # with the lowest t_priority (0 = never automatically)
    'skill_btn': [dict(t_type_id=1, t_btn_range='0', t_icon_atlas='skill', t_icon='skill_1', t_skill_btn=1, t_priority=2),
                  dict(t_type_id=2, t_btn_range='300', t_icon_atlas='skill', t_icon='skill_2', t_skill_btn=2, t_priority=1),
                  # [ai] CAIHangUp keys the button by the skill id's part before its first '+' ("slot+x"
                  # ids in the code), which for the ids '1001' / '1002' here is the whole id
                  dict(t_type_id=1001, t_btn_range='0', t_icon_atlas='skill', t_icon='skill_1', t_skill_btn=1, t_priority=2),
                  dict(t_type_id=1002, t_btn_range='300', t_icon_atlas='skill', t_icon='skill_2', t_skill_btn=2, t_priority=1)],
    # [combat] what a monster drops, keyed by the monster's t_id (the game server stand-in reads it):
    # t_item_id = 'item id+count' entries joined by ';' (t_item -1 gold, -2 money, -4 bound money are currencies)
    'drop': [dict(t_id=1001, t_drop_mode=1, t_item_id='-1+50;-4+5', t_power_time=30000, t_clear_time=60000, t_drop_size='1'),
             dict(t_id=1002, t_drop_mode=1, t_item_id='-4+10;1001+1', t_power_time=30000, t_clear_time=60000, t_drop_size='2'),
             dict(t_id=1003, t_drop_mode=1, t_item_id='-1+500;1201+1', t_power_time=30000, t_clear_time=60000, t_drop_size='2')],
    'collection': [
        dict(t_id=3001, t_name='草药', t_item_id='1001', t_power_time=3000, t_collection_times=1,
             t_mode_name='mod_collection_herb', t_mode_nametidai='mod_collection_default', t_mode_time=10000),
    ],
    'dart': [
        dict(t_id=4001, t_level_section='1+80', t_npc=2002, t_dart_name='普通镖车', t_difficulty=1,
             t_model='mod_dart_cart', t_model_temp='mod_dart_default', t_model_hp=10000, t_consume='-1+1000',
             t_road_point='32,0,20+26,0,20+28,0,15', t_deliver_npc_id=2001, t_reward='-1+5000'),
    ],
    # [ai] the escort's deliver point (t_dart t_deliver_npc_id: NPC 2001 at its road's end, client units)
    'spawer': [dict(t_id=2001, t_entity_id=2001, t_spawer_type=2, t_map_id=1, t_spaw_point='28,0,14', t_number=1)],
    'transfor_gate': [
        dict(t_id=5001, t_spawer_id=1, t_spawer_name='前往落霞谷', t_position_floor='56,0,30', t_map_id=1, t_next=2,
             t_model='mod_gate_portal', t_model_tidai='mod_gate_default'),
        dict(t_id=5002, t_spawer_id=2, t_spawer_name='返回新手村', t_position_floor='12,0,12', t_map_id=2, t_next=1,
             t_model='mod_gate_portal', t_model_tidai='mod_gate_default'),
    ],
    'fly': [
        # [move] t_path in world units ("x,y,z" joined by +; CFlyBoard turns z into entity z): from the
        # fly-board of map 1 (ServerWorld, entity 38,12) up and over to the gate 5001 side (entity 54,26.9)
        # t_effect: per animation, a t_global id whose string lists the view effects (10373: the flight's own)
        dict(t_id=6001, t_path='38,0,8.5+47,4,15+54,0,19', t_animations='fly_start+fly_loop+fly_end',
             t_model='mod_fly_board', t_effect='10373+10373+10373'),
    ],
    # [world] name colours by CPlayer.EGoodEvilState (HangPointWnd._GetColor): hero .. demon king
    'goodevil': [dict(t_id=k, t_range=r, t_name_color=c, t_name_colortwo=c)
                 for k, r, c in [(0, '100+1000', '<color=#00ff00>{0}</color>'), (1, '50+99', '<color=#0096ff>{0}</color>'),
                                 (2, '-49+49', '<color=#ffffff>{0}</color>'), (3, '-99+-50', '<color=#ffd800>{0}</color>'),
                                 (4, '-1000+-100', '<color=#ff0000>{0}</color>')]],
    # [world] professions (CPlayer/CRole read the model names, normal attacks, skill effects)
    'job': [dict(t_id=k, t_name=k, t_sex=sex, t_model=model, t_model_temp='mod_player_default', t_atlas_name='head_player',
                 t_avatar='head_job_%d' % k, t_normal_attack_list='1001', t_skill='1001+1002', t_model_show=model,
                 t_default_dress='', t_job_skilleff='10011', t_effect=0)
            for k, sex, model in [(1, 1, 'mod_player_warrior'), (2, 2, 'mod_player_mage'), (3, 1, 'mod_player_taoist')]],
    # chat bubbles by KChatData.fashionType (t_bubble_tuji: the atlas, the same for every row)
    'chat_bubble': [dict(t_id=1, t_bubble_tuji='ui_common', t_bubble_name='ui_chat_bubble_1')],
    'sensitive_word': [dict(t_id=1, t_name='外挂'), dict(t_id=2, t_name='代练'), dict(t_id=3, t_name='私服')],
    # rows by the performance setting (CGameSetting XingNeng: 1 low, 2 default, 3 high)
    'display_setting': [dict(t_id=k, t_player_num=n, t_show_player_wing=s, t_show_player_pet=s, t_show_player_effect=s,
                             t_show_player_title=1, t_show_player_mount_effect=s, t_show_player_wing_eft=s,
                             t_show_goods_name=1, t_monster_name=1, t_skill_effect_number=e,
                             t_super_skill_effect_number=e // 2, t_show_player_dart=1, t_max_hit_eft_num=e,
                             t_wing_eft_min_lvl=w, t_mount_eft_min_lvl=w)
                        for k, n, s, e, w in [(1, 10, 0, 4, 5), (2, 20, 1, 8, 3), (3, 40, 1, 16, 1)]],
    # [sdk] local notifications (SelroTor.addNotification on ResPlayerInfo): t_day -1 = every day at
    # t_notify_time, else that many days from now; t_day_of_week '+'-separated week days for the device
    'notify': [dict(t_id=1, t_day=-1, t_notify_time='12:00', t_content='午间活动开始了', t_day_of_week='1+2+3+4+5+6+7'),
               dict(t_id=2, t_day=3, t_notify_time='20:00', t_content='好久不见，回来看看吧', t_day_of_week='')],
    'sound': [dict(t_id=1, t_resource='snd_skill_attack'), dict(t_id=2, t_resource='snd_skill_fire'),
              dict(t_id=3, t_resource='snd_hit')],
    # [sound and settings] window open/close sounds by window name (no C# code reads them: the Lua UI's)
    'wnd_sound': [dict(t_wnd='ChatWnd', t_open_snd='snd_ui_click', t_close_snd='snd_ui_click'),
                  dict(t_wnd='FriendsWnd', t_open_snd='snd_ui_click', t_close_snd='snd_ui_click')],
    # titles: t_title_get 1 = gained on reaching level t_title_parameter (the game server stand-in); the head
    # label shows t_title_icon from the atlas t_title_bigicon
    'title': [
        dict(t_title_id=7001, t_title_bigicon='ui_title', t_title_icon='title_7001', t_title_name=0,
             t_title_property='1+100', t_title_get=1, t_title_parameter='2', t_title_lose='0', t_title_describe=0),
    ],
    # view effects by fixed id: 10000 an entity entering the map (CEntity), 10011 the skills' and the dash's
    # (t_job, t_skill), 10030 a coma (buff 1002), 10046 / 10047 a transfer's end / start (CTransforActivity),
    # 10056 a level-up (CPlayer), 20021 / 20022 a flight and its landing (CFlyActivity, t_global 10373)
    'effect': [dict(t_id=k, t_time=t, t_offset='0+0+0', t_point='', t_resource=r, t_first=0, t_zoom=100)
               for k, t, r in [(10000, 1000, 'eff_enter_map'), (10011, 800, 'eff_skill_slash'), (10030, 2000, 'eff_coma'),
                               (10046, 1000, 'eff_transfer_end'), (10047, 1000, 'eff_transfer_start'),
                               (10056, 1500, 'eff_level_up'), (20021, 0, 'eff_fly_trail'), (20022, 1000, 'eff_fly_land')]],
    # the VIP levels (CAIAutoBackHP reads the next level's t_drug_auto: 1, potions are bought automatically)
    'vip': [dict(t_vip_id=1, t_exp_level=100, t_vip_level=1, t_drug_auto=1)],
    # scene effects by map file (t_map t_map_file_id), shown while the role is within t_xDistance / t_yDistance
    # (x / z) of t_pos "x,z" (SceneEffects)
    'sceneeffect': [dict(t_id=1, t_xDistance=12, t_yDistance=12, t_name='eff_scene_smoke', t_map_file_id=1, t_pos='32,16'),
                    dict(t_id=2, t_xDistance=12, t_yDistance=12, t_name='eff_scene_fire', t_map_file_id=2, t_pos='8,8')],
}


def load_all_tables():
    src = open(os.path.join(SRC, 'Containers', 'GameDataManager.cs'), encoding='utf-8').read()
    body = src[src.index('void loadAll'):]
    return re.findall(r'this\.(t_\w+)Container\.loadDataFromBin', body)


def bean_columns():
    """Maps bean class name -> [(column, 'Int' | 'UTF')] in LoadData order; the first copy with reads wins."""
    beans = {}
    for path in sorted(glob.glob(os.path.join(SRC, 'Beans', '*.cs')), key=lambda p: ('.2.' in p, p)):
        src = open(path, encoding='utf-8').read()
        parts = re.split(r'\bclass\s+(t_\w+Bean)\b', src)
        for name, body in zip(parts[1::2], parts[2::2]):
            m = re.search(r'void\s+LoadData\s*\(\s*DataInputStream\s+(\w+)\s*\)(.*?)\n\s*\}\s*\n\s*\}', body, re.S)
            if not m:
                continue
            cols = [(re.sub(r'^(this\.)?(m_)?', '', field), kind) for field, kind in
                    re.findall(r'([\w.]+)\s*=\s*' + m.group(1) + r'\.Read(Int|UTF)\(\)', m.group(2))]
            if cols:
                beans.setdefault(name, cols)
    return beans


def write_utf(text):
    data = bytearray()
    units = text.encode('utf-16-be')
    for i in range(0, len(units), 2):
        c = (units[i] << 8) | units[i + 1]
        if 0 < c < 0x80:
            data.append(c)
        elif c < 0x800:
            data += bytes([0xC0 | (c >> 6), 0x80 | (c & 0x3F)])
        else:
            data += bytes([0xE0 | (c >> 12), 0x80 | ((c >> 6) & 0x3F), 0x80 | (c & 0x3F)])
    if len(data) > 0xFFFF:
        raise ValueError('string too long for writeUTF')
    return struct.pack('>H', len(data)) + bytes(data)


def encode(bean, cols, rows):
    out = bytearray()
    names = {c for c, _ in cols}
    for row in rows:
        unknown = set(row) - names
        if unknown:
            raise KeyError('%s has no column %s' % (bean, ', '.join(sorted(unknown))))
        for col, kind in cols:
            if kind == 'Int':
                out += struct.pack('>i', int(row.get(col, 0)))
            else:
                out += write_utf(str(row.get(col, '')))
    return bytes(out)


# [move] Map grids (CMapTileManager.LoadMapGridData reads t_map.t_bundleFile as a protobuf
# Message.MapGrid). Cells of CMapSetting.MapTileSize (0.5 world units), sized as CMap.Load sizes the path
# seeker: t_width/100/0.5 columns, t_height/(100*sin 45deg)/0.5 rows; cell (c, r) is world x = c*0.5,
# world z = r*0.5 (entity z / sin 45deg). Value 1 = walkable, 2 = blocked (CMapTile.IsPass).
# WALLS: blocked rectangles per map id in world units (x0, z0, x1, z1).
WALLS = {
    1: [(42.0, 4.0, 42.5, 14.0),     # a wall east of the start, entity z 5.7-19.8 (the A* demo goes round it)
        (20.0, 20.0, 22.5, 22.5)],   # [world] a rock north-west of the start
    2: [(15.0, 10.0, 17.5, 12.5)],   # [world] a rock north-east of the start (8,0,8)
}


def write_map_grids():
    import math

    def varint(n):
        out = bytearray()
        while True:
            b = n & 0x7F
            n >>= 7
            out.append(b | (0x80 if n else 0))
            if not n:
                return bytes(out)

    def packed(field, values):
        body = b''.join(varint(v) for v in values)
        return varint((field << 3) | 2) + varint(len(body)) + body

    tile = 0.5
    for row in ROWS['map']:
        cols = int(math.ceil(row['t_width'] / 100.0 / tile))
        rows = int(math.ceil(row['t_height'] / (100.0 * math.sin(math.pi / 4)) / tile))
        cells = []
        for r in range(rows):
            for c in range(cols):
                x, z = (c + 0.5) * tile, (r + 0.5) * tile
                wall = any(x0 <= x < x1 and z0 <= z < z1 for x0, z0, x1, z1 in WALLS.get(row['t_mapId'], []))
                cells.append(2 if wall else 1)
        data = (varint(1 << 3) + varint(cols) + varint(2 << 3) + varint(rows)
                + varint((3 << 3) | 5) + struct.pack('<f', tile) + varint((4 << 3) | 5) + struct.pack('<f', tile)
                + packed(5, cells) + packed(6, [0] * len(cells)) + packed(7, [0] * len(cells)) + packed(8, [0] * len(cells)))
        name = row['t_bundleFile']
        folder = os.path.join(HERE, name)
        os.makedirs(folder, exist_ok=True)
        with open(os.path.join(folder, name + '.bytes'), 'wb') as f:
            f.write(data)


def main():
    beans = bean_columns()
    tables = load_all_tables()
    unknown = set(ROWS) - {t[2:] for t in tables}
    if unknown:
        raise KeyError('not read by loadAll: ' + ', '.join(sorted(unknown)))
    for table in tables:
        bean = table + 'Bean'
        data = encode(bean, beans[bean], ROWS.get(table[2:], []))
        folder = os.path.join(HERE, bean + '.bytes')
        os.makedirs(folder, exist_ok=True)
        with open(os.path.join(folder, bean + '.bytes'), 'wb') as f:
            f.write(data)
    write_map_grids()
    print('%d tables, %d with rows' % (len(tables), sum(1 for t in tables if ROWS.get(t[2:]))))


if __name__ == '__main__':
    main()
