-- Main Lua state (GameLauncher calls these globals). Minimal: each one only logs.

function init(outInstall, resMode, tryIOS, isInAuditing)
    print("main.lua: init", outInstall, resMode, tryIOS, isInAuditing)
end

function pause(paused)
    print("main.lua: pause", paused)
end

function levelLoaded(level)
    print("main.lua: levelLoaded", level)
end

function destroy()
    print("main.lua: destroy")
end

-- Network: start the socket threads, connect to the server the login part chooses (below), log in with a
-- Lua-range message (hundreds digit 2) and read Lua's share of the message queue each frame, as
-- GameManagerInCS reads the C# share. 1000 = connected (then log in), 1001 = disconnected.
-- The pb module is an empty stand-in here, so the two log-in bodies are encoded by hand below
-- (ReqLogin: 1 account, 2 serverId; ResLogin: 1 result, 2 roleId).
local MSG_CONNECT = 1000
local MSG_DISCONNECT = 1001
local REQ_LOGIN = 1001201
local RES_LOGIN = 1001202

local net = { started = false, connectTried = false, serverId = 0 }
local LOGIN_ACCOUNT = "guest"

local function pbVarint(n)
    local out = {}
    repeat
        local b = n & 0x7f
        n = n >> 7
        if n ~= 0 then b = b | 0x80 end
        out[#out + 1] = string.char(b)
    until n == 0
    return table.concat(out)
end

local function pbFields(bytes)
    local fields, pos = {}, 1
    local function varint()
        local n, shift = 0, 0
        repeat
            local b = bytes:byte(pos)
            pos = pos + 1
            n = n | ((b & 0x7f) << shift)
            shift = shift + 7
        until b < 0x80
        return n
    end
    while pos <= #bytes do
        local key = varint()
        local field, wire = key >> 3, key & 7
        if wire == 0 then
            fields[field] = varint()
        elseif wire == 2 then
            local len = varint()
            fields[field] = bytes:sub(pos, pos + len - 1)
            pos = pos + len
        else
            break
        end
    end
    return fields
end

-- The servers of the server list JSON (EntityToLuaTools.GetServiceJson) in its order, nil until it is there.
local function serverList()
    local ok, json = pcall(EntityToLuaTools.GetServiceJson)
    if not ok or json == nil or json == "" then
        return nil
    end
    local servers = {}
    for entry in json:gmatch("{[^{}]*}") do
        local ip = entry:match('"ip"%s*:%s*"([^"]+)"')
        local port = entry:match('"port"%s*:%s*(%d+)')
        if ip ~= nil and port ~= nil then
            servers[#servers + 1] = { ip = ip, port = tonumber(port), id = tonumber(entry:match('"id"%s*:%s*(%d+)') or 0),
                name = entry:match('"name"%s*:%s*"([^"]*)"') }
        end
    end
    return servers
end

function netLogin(account)
    local body = "\10" .. pbVarint(#account) .. account .. "\16" .. pbVarint(net.serverId)
    print("main.lua: log in as " .. account .. " (message " .. REQ_LOGIN .. ")")
    NetworkManager.GetInstance():SendToGame(REQ_LOGIN, body)
end

function netOnMessage(id, code, content, len)
    if id == MSG_CONNECT then
        if code == 0 then
            print("main.lua: connected to the game server")
            netLogin(LOGIN_ACCOUNT)
        else
            print("main.lua: connecting to the game server failed, code " .. tostring(code))
        end
    elseif id == MSG_DISCONNECT then
        print("main.lua: disconnected from the game server (1001), code " .. tostring(code))
    elseif id == RES_LOGIN then
        local f = pbFields(content)
        print("main.lua: log-in answered, result " .. tostring(f[1] or 0) .. ", role " .. tostring(f[2]))
    else
        print("main.lua: message " .. id .. " (" .. tostring(len) .. " bytes) has no Lua handler")
    end
end

-- CMapService creates the role from ResPlayerInfo and then asks for the play state.
local function onSwitchState(owner, param)
    print("main.lua: role " .. EntityToLuaTools.GetRoleName() .. " (level " .. EntityToLuaTools.GetRoleLevel()
        .. ") created, switching to the play state")
end

-- The login window's part. It shows the notice (OnNoticeDownloaded, or the notice already there), asks for
-- the account's login history (EntityToLuaTools.WWWDownload: the version config's loginMsg URL with the channel
-- and the account; LoginHistory brings it: {"account": ..., "servers": [ids, last first]}) and, once the server
-- list is there, connects to the first server of the history that the list holds, else to the first of the
-- list (also when no history came within 3 s). An empty list is said once and nothing is connected.
local login = { t = 0, history = nil, noticeShown = false }

local function loginShowNotice()
    local json = EntityToLuaTools.GetNoticeJson()
    if login.noticeShown or json == nil or json == "" then
        return
    end
    login.noticeShown = true
    print("main.lua: [login] notice: " .. tostring(json:match('"title"%s*:%s*"([^"]*)"')) .. ": "
        .. tostring(json:match('"content"%s*:%s*"([^"]*)"')))
end

local function loginStart()
    local d = Tower.Global.g_eventDispatcher
    d:AddLuaEventListener(Tower.EEventID.OnNoticeDownloaded, loginShowNotice, login)
    d:AddLuaEventListener(Tower.EEventID.LoginHistory, function(owner, p)
        print("main.lua: [login] login history of " .. LOGIN_ACCOUNT .. ": " .. tostring(p.m_history))
        login.history = {}
        local ids = tostring(p.m_history):match('"servers"%s*:%s*%[([^%]]*)%]') or ""
        for id in ids:gmatch("%d+") do login.history[#login.history + 1] = tonumber(id) end
    end, login)
    loginShowNotice()
    print("main.lua: [login] asking for the login history of " .. LOGIN_ACCOUNT)
    EntityToLuaTools.WWWDownload(EntityToLuaTools.GetChannelType(), LOGIN_ACCOUNT)
end

-- The server to log in to (and how it was chosen), nil while the list or the history is still awaited.
local function loginChooseServer(servers)
    if login.history == nil and login.t < 3 then
        return nil
    end
    for _, id in ipairs(login.history or {}) do
        for _, server in ipairs(servers) do
            if server.id == id then return server, "from the login history" end
        end
    end
    return servers[1], "the first of the server list"
end

-- Called each frame: connects once a server is chosen (one try, no reconnect), then drains Lua's share of the queue.
function netUpdate(deltaTime)
    if not net.started then
        NetworkManager.GetInstance():StartNetworkManager()
        Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.SwitchState_Event, onSwitchState, net)
        net.started = true
        loginStart()
    end
    login.t = login.t + deltaTime
    local servers = not net.connectTried and serverList() or nil
    if servers ~= nil and #servers == 0 then
        print("main.lua: [login] the server list is empty: not connecting")
        net.connectTried = true
    elseif servers ~= nil then
        local server, how = loginChooseServer(servers)
        if server ~= nil then
            print("main.lua: [login] server " .. server.id .. " " .. tostring(server.name) .. " (" .. how .. ")")
            print("main.lua: connecting to " .. server.ip .. ":" .. server.port)
            net.serverId = server.id
            net.serverName = server.name
            net.connectTried = true
            MessageHandle.GetInstance():BeginConnect(server.ip, server.port)
        end
    end
    netRead()
end

-- Lua's share of the queue: the head message while it is a Lua-range one (at most 50 a frame).
function netRead()
    local handle = MessageHandle.GetInstance()
    for _ = 1, 50 do
        local id, code, content, len = handle:GetMessage(nil, nil, nil, nil, false)
        if id == 0 then
            break
        end
        netOnMessage(id, code, content, len)
    end
end

-- The engine's LuaLooper calls UpdateBeat each frame; an UpdateBeat defined before this one keeps running.
local updateBeatBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    if updateBeatBefore ~= nil then
        updateBeatBefore(deltaTime, unscaledDeltaTime)
    end
    netUpdate(deltaTime)
end

-- LuaBrigde functions the role creation calls (CRole.SetGameRoleInfo): the server connected to above;
-- the guild name is the role's own (empty until it joins one).
LuaBrigde = LuaBrigde or {}
function LuaBrigde.GetServerId() return tostring(net.serverId) end
function LuaBrigde.GetServerName() return net.serverName or "" end
function LuaBrigde.GetRoleGuildName() return EntityToLuaTools.GetRoleGuildName() end

-- [friends] begin ------------------------------------------------------------------------
-- What the Lua friend, team and enemy UI does, in its shortest form. C# asks Lua about the team
-- (GetTeamId, HasTeam, EntityIsInTeam: no team here, the team protocol 10812xx is Lua's) and hands it
-- the enemy list (ReqAddEnemy) and "look at a player" (LookOtherPlayer); ResPrivateChat opens the
-- friend window through OpenWindow1. The friend lists themselves are FriendsService's (C#); Lua asks
-- through EntityToLuaTools.ReqFriendService(type, roleId, isTips) and logs the events its windows use.
local friends = { enemies = {}, team = { id = -1, members = {} }, t = 0, step = 0 }
-- The stand-in server's resident other player (stubs/GameServer/FriendsAnswers.cs).
local FRIENDS_OTHER = "200001"

LuaBrigde.GetTeamId = LuaBrigde.GetTeamId or function() return friends.team.id end
LuaBrigde.HasTeam = LuaBrigde.HasTeam or function() return friends.team.id ~= -1 end
LuaBrigde.EntityIsInTeam = LuaBrigde.EntityIsInTeam or function(roleId) return friends.team.members[roleId] == true end
function LuaBrigde.ReqAddEnemy(roleId)
    friends.enemies[roleId] = true
    print("main.lua: [friends] enemy added " .. tostring(roleId))
end
LuaBrigde.IsEnemy = LuaBrigde.IsEnemy or function(roleId) return friends.enemies[roleId] == true end
function LuaBrigde.LookOtherPlayer(roleId, idx)
    print("main.lua: [friends] look at player " .. tostring(roleId) .. " (tab " .. tostring(idx) .. ")")
end
LuaBrigde.OpenWindow1 = LuaBrigde.OpenWindow1 or function(script, prefab, param)
    print("main.lua: open window " .. tostring(script) .. " (" .. tostring(prefab) .. ")")
    return 0
end

local function friendsState(what)
    local ok, online = pcall(function() return EntityToLuaTools.GetOnLineList().Length end)
    print("main.lua: [friends] " .. what .. ": online friends " .. tostring(ok and online or "?")
        .. ", applies " .. EntityToLuaTools.GetApplyListNum() .. ", unread private chat " .. tostring(EntityToLuaTools.IsPrompt()))
end

local function friendsReq(typeName, roleId)
    print("main.lua: [friends] ReqFriendService " .. typeName .. " " .. roleId)
    EntityToLuaTools.ReqFriendService(Tower.FriendReqType[typeName], roleId, false)
end

local function friendsListen()
    local dispatcher = Tower.Global.g_eventDispatcher
    for _, name in ipairs({ "AddFriend", "RemoveFriend", "UpdateFriendData", "UpdateChat", "FriendTips" }) do
        dispatcher:AddLuaEventListener(Tower.EEventID[name], function() print("main.lua: [friends] event " .. name) end, friends)
    end
    dispatcher:AddLuaEventListener(Tower.EEventID.FriendPrompt, function(owner, p)
        print("main.lua: [friends] event FriendPrompt type " .. tostring(p.m_type) .. " prompt " .. tostring(p.m_isPrompt))
    end, friends)
end

-- The player's part, one step a second once the role is in the play state: add oneself (refused by the
-- server), open the friends window (the hand in the launcher adds the other player by name in its add-friend
-- window, and the other accepts), 3 s later add it again (refused), private chat, remove, blacklist, take it off
-- the blacklist (the other applies again: the apply list opens, the hand accepts). A step that returns false
-- waits a second more (at most 20 s, then it goes on).
local function friendsIsFriend()
    local list = EntityToLuaTools.GetOnLineList()
    for i = 0, list.Length - 1 do
        if list[i].roleId == FRIENDS_OTHER then return true end
    end
    return false
end

local friendsSteps = {
    function(me) friendsState("at start"); friendsReq("AddFriend", me) end,
    function(me)
        print("main.lua: [friends] friends button: open the friends window")
        LuaBrigde.OpenWindow("Mailfriend/wnd_friendDT", "wnd_friendDT", false)
    end,
    function(me)
        friends.friendFor = friendsIsFriend() and (friends.friendFor or 0) + 1 or 0
        if friends.friendFor < 3 then return false end
        friendsState("after the apply"); friendsReq("AddFriend", FRIENDS_OTHER)
    end,
    function(me) friendsReq("PrivateChat", FRIENDS_OTHER) end,
    function(me) friendsReq("RemoveFriend", FRIENDS_OTHER) end,
    function(me) friendsState("after removing"); friendsReq("AddBlacklist", FRIENDS_OTHER) end,
    function(me) friendsState("after blacklisting"); friendsReq("RomveBlacklist", FRIENDS_OTHER) end,
    function(me)
        if not friendsIsFriend() then return false end
        friendsState("at the end")
    end,
}

Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.SwitchState_Event, function() friends.inGame = true end, friends)
local updateBeatBeforeFriends = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    updateBeatBeforeFriends(deltaTime, unscaledDeltaTime)
    local ok, me = pcall(EntityToLuaTools.GetRoleId)
    if not ok or me == nil or me == "" or not friends.inGame or friends.step >= #friendsSteps then
        return
    end
    if friends.step == 0 and friends.t == 0 then
        friendsListen()
    end
    friends.t = friends.t + deltaTime
    friends.waited = friends.waited or 0
    if friends.t >= 2 + friends.step + friends.waited then
        if friendsSteps[friends.step + 1](me) == false and friends.waited < 20 then
            friends.waited = friends.waited + 1
        else
            friends.step = friends.step + 1
        end
    end
end
-- [friends] end --------------------------------------------------------------------------

-- [chat] ------------------------------------------------------------------------------------
-- The chat UI's part, shortest form. chatSend does what the chat input does before it hands a line to C#:
-- an empty line is not sent, a line with a blocked word (EntityToLuaTools.HasBlockWords: t_sensitive_word)
-- is refused, else EntityToLuaTools.SendWorldChat; chatSharePos shares the role's position on a channel
-- (RolePosChatSend: 5 private, 4 trumpet). Arrivals are printed (CChatParam has no Lua binding: the C#
-- chat windows read its channel and text). Once in the play state a short sequence plays the player's
-- part, one step a second: world line, blocked line, empty line, private share, trumpet, voice room (join,
-- user count), then the chat window (the launcher's hand types and talks in it).
LuaBrigde.ShowTip = LuaBrigde.ShowTip or function(level, text) print("main.lua: tip (" .. tostring(level) .. ") " .. tostring(text)) end
LuaBrigde.OpenButtonTips = LuaBrigde.OpenButtonTips or function(kind) print("main.lua: button tips " .. tostring(kind)) end
LuaBrigde.ShowOneButtonTips = LuaBrigde.ShowOneButtonTips or function(text) print("main.lua: tips " .. tostring(text)) end
LuaBrigde.GetTeamId = LuaBrigde.GetTeamId or function() return -1 end

local chat = { listening = false, inGame = false, step = 0, wait = 0 }

function chatSend(text)
    if text == nil or text == "" then
        print("main.lua: [chat] empty line, not sent")
        return false
    end
    if EntityToLuaTools.HasBlockWords(text) then
        print("main.lua: [chat] \"" .. text .. "\" has a blocked word, refused")
        return false
    end
    print("main.lua: [chat] world line: " .. text)
    EntityToLuaTools.SendWorldChat(text)
    return true
end

function chatSharePos(channel)
    print("main.lua: [chat] position share on channel " .. channel)
    EntityToLuaTools.RolePosChatSend("ffd800", channel)
end

local function chatArrived(name)
    return function(owner, param)
        print("main.lua: [chat] " .. name .. " arrived")
    end
end

local chatSteps = {
    function() chatSend("大家好") end,
    function() chatSend("出售外挂") end,
    function() chatSend("") end,
    function() chatSharePos(5) end,
    function() chatSharePos(4) end,
    function()
        local room = "ZLL_World" .. net.serverId
        print("main.lua: [chat] join voice room " .. room)
        YoumeTalkService.GetInstance():JoinChannelMultiMode(1, EntityToLuaTools.GetRoleId(), room)
        YoumeTalkService.GetInstance():RequestChannelUserCount(room)
    end,
    function()
        print("main.lua: [chat] main-city chat tapped: open the chat window")
        LuaBrigde.OpenWindow("Chat/ChatWnd", "wnd_chat", false)
    end,
}

local chatUpdateBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    chatUpdateBefore(deltaTime, unscaledDeltaTime)
    if chat.step == 0 and not chat.switchHeard then
        chat.switchHeard = true
        Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.SwitchState_Event, function() chat.inGame = true end, chat)
    end
    if chat.step > #chatSteps or not chat.inGame or not YoumeTalkService.GetInstance().Inited then
        return
    end
    if not chat.listening then
        -- The server chosen at log-in (the login UI's part): the IM chat rooms are named by it.
        EntityToLuaTools.SetServerID(net.serverId)
        local d = Tower.Global.g_eventDispatcher
        d:AddLuaEventListener(Tower.EEventID.ChatMsgReceive, chatArrived("ChatMsgReceive"), chat)
        d:AddLuaEventListener(Tower.EEventID.PrivateChatMsgReceive, chatArrived("PrivateChatMsgReceive"), chat)
        d:AddLuaEventListener(Tower.EEventID.OpenMarquee, chatArrived("OpenMarquee (trumpet)"), chat)
        chat.listening = true
        chat.wait = 2
    end
    chat.wait = chat.wait - deltaTime
    if chat.wait <= 0 then
        chat.step = chat.step + 1
        chat.wait = 1
        if chatSteps[chat.step] ~= nil then chatSteps[chat.step]() end
    end
end

-- [world] ----------------------------------------------------------------------------------
-- The Lua side of entering the game: CMapService asks for the play state (SwitchState_Event, EStateID.Play)
-- once it has built the role; Lua answers by starting the C# game core (EntityToLuaTools.InitGameManagerInCS:
-- GameStateInGame.OnEnter) as its UI would. The UI root [GlobalUI_Root]/GlobalCanavs that the play state's
-- labels and joystick hang under is built by the window framework's first use (WindowManager.Singleton), as
-- the Lua UI does when it opens its first window. Same-screen players coming and going are logged.
local world = { listening = false, inGame = false }

local updateBeatBeforeWorld = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    updateBeatBeforeWorld(deltaTime, unscaledDeltaTime)
    if world.listening then
        return
    end
    if WindowManager.Singleton ~= nil then
        print("main.lua: [world] UI root [GlobalUI_Root] built")
    end
    local d = Tower.Global.g_eventDispatcher
    d:AddLuaEventListener(Tower.EEventID.SwitchState_Event, function(owner, param)
        if not world.inGame then
            world.inGame = true
            print("main.lua: [world] SwitchState_Event: entering the play state")
            EntityToLuaTools.InitGameManagerInCS()
        end
    end, world)
    d:AddLuaEventListener(Tower.EEventID.AddPlayer, function() print("main.lua: [world] AddPlayer") end, world)
    d:AddLuaEventListener(Tower.EEventID.RemovePlayer, function() print("main.lua: [world] RemovePlayer") end, world)
    world.listening = true
end
-- [world] end --------------------------------------------------------------------------------

-- [move] ------------------------------------------------------------------------------------
-- The windows the moving code opens through LuaBrigde (CAIMove: "OpenWindow" for the moving tip, "CloseWindow"),
-- in their shortest form, and what the Lua UI hears of moving: a tap on the ground (ClickMove_Event) and a
-- map change (ChangeMap_Event, CMap.Load). The player's hand for moving (joystick, taps) is the engine's
-- input: example/Launcher/MovePlay.cs plays it.
local move = { listening = false, windows = 0 }
LuaBrigde.OpenWindow = LuaBrigde.OpenWindow or function(script, prefab, sync, ...)
    move.windows = move.windows + 1
    print("main.lua: [move] open window " .. tostring(script) .. " (" .. tostring(prefab) .. ") id " .. move.windows)
    return move.windows
end
LuaBrigde.CloseWindow = LuaBrigde.CloseWindow or function(id, cache, checkErr, cacheTime)
    print("main.lua: [move] close window " .. tostring(id))
end

local moveUpdateBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    moveUpdateBefore(deltaTime, unscaledDeltaTime)
    if move.listening then
        return
    end
    local d = Tower.Global.g_eventDispatcher
    d:AddLuaEventListener(Tower.EEventID.ClickMove_Event, function() print("main.lua: [move] ground tapped") end, move)
    d:AddLuaEventListener(Tower.EEventID.ChangeMap_Event, function()
        local ok, mapId = pcall(EntityToLuaTools.GetMapID)
        print("main.lua: [move] map changed" .. (ok and (" to " .. tostring(mapId)) or ""))
    end, move)
    move.listening = true
end
-- [move] end --------------------------------------------------------------------------------

-- [combat] ----------------------------------------------------------------------------------
-- What the Lua battle UI does, shortest form. The skill button fills a CAIAttackMoveParam and dispatches
-- InputAttackEvent (CAIManager → CAIAttackMove walks to the nearest enemy and casts); HP bars (ChangeHp_Event:
-- the number is the HP change), buff icons (AddBuff_Event / RemoveBuff_Event) and deaths (EntityDead_Event)
-- of the monsters (known from MiniMapAddEntity) and of the role are printed; gold (PackageCurrencyChanged);
-- the PK button sends ReqSetPkMode (1 modeId) itself; the revive window dispatches OnClickRevival_Event with
-- a CReqReviveParam (value1 entity id, value2 0 = normal). Once in the play state a short sequence plays the
-- player's part: skill button when a monster is seen (until one is killed; its drop is picked up by CGoods),
-- PK mode after the kill, in map 2 the skill button on the boss, revive when the role dies. Levels and titles
-- gained are printed.
local combat = { listening = false, watched = {}, hp = {}, kills = 0, pk = false, t = 0, attackAt = nil }
-- combatAuto = false leaves the player's part out (the buttons, the listeners and the bag answer stay).
combatAuto = true
local MONSTER_TYPE = 6   -- CEntity.EEntityType.Monster
LuaBrigde.IsRoleBagFull = LuaBrigde.IsRoleBagFull or function() return false end

local function combatWatch(id, what, dispatcher)
    if combat.watched[id] or dispatcher == nil then
        return
    end
    combat.watched[id] = true
    dispatcher:AddLuaEventListener(Tower.EEventID.ChangeHp_Event, function(owner, p)
        local before = combat.hp[id] or p.m_MaxHp
        combat.hp[id] = p.m_Hp
        if p.m_Hp ~= before then
            print(string.format("main.lua: [combat] %s %s: %+d HP (%d/%d)", what, id, p.m_Hp - before, p.m_Hp, p.m_MaxHp))
        end
    end, combat)
    dispatcher:AddLuaEventListener(Tower.EEventID.AddBuff_Event, function(owner, p)
        print("main.lua: [combat] " .. what .. " " .. id .. ": buff " .. p.m_buffId .. " added (" .. p.m_time .. " s)")
    end, combat)
    dispatcher:AddLuaEventListener(Tower.EEventID.RemoveBuff_Event, function(owner, p)
        print("main.lua: [combat] " .. what .. " " .. id .. ": buff " .. p.m_buffId .. " removed")
    end, combat)
    dispatcher:AddLuaEventListener(Tower.EEventID.EntityDead_Event, function(owner, p)
        print("main.lua: [combat] " .. what .. " " .. p.m_entityId .. " is dead")
        combat.hp[id] = nil
        combat.watched[id] = nil
        if what == "monster" then
            combat.kills = combat.kills + 1
        end
    end, combat)
end

-- The skill button: the AI walks to the nearest enemy and casts skillId on it.
function combatSkillButton(skillId)
    print("main.lua: [combat] skill button " .. skillId)
    local p = Tower.CAIAttackMoveParam.New()
    p.evtId = Tower.EEventID.InputAttackEvent
    p.skillId = skillId
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.InputAttackEvent, p)
end

function combatSetPkMode(mode)
    print("main.lua: [combat] PK mode button " .. mode)
    NetworkManager.GetInstance():SendToGame(1032105, "\8" .. pbVarint(mode))
end

function combatRevive(mode)
    print("main.lua: [combat] revive button (mode " .. mode .. ")")
    local p = Tower.StaticParam.CReqReviveParam.New()
    p.value1 = EntityToLuaTools.GetRoleEntityID()
    p.value2 = mode
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.OnClickRevival_Event, p)
end

local function combatListen()
    local d = Tower.Global.g_eventDispatcher
    d:AddLuaEventListener(Tower.EEventID.MiniMapAddEntity, function(owner, p)
        if p.entityType == MONSTER_TYPE then
            combatWatch(p.entityID, "monster", EntityToLuaTools.GetEntityEventDispatcher(p.entityID))
            combat.attackAt = combat.attackAt or (combat.t + 1)
            if combat.inMap2 and not combat.bossDone then
                combat.bossDone = true
                combat.bossAt = combat.t + 3
            end
        end
    end, combat)
    d:AddLuaEventListener(Tower.EEventID.PackageCurrencyChanged, function()
        print("main.lua: [combat] currency changed: gold " .. EntityToLuaTools.GetGold() .. ", ingots " .. EntityToLuaTools.GetMoney()
            .. ", bound ingots " .. EntityToLuaTools.GetBindMoney())
    end, combat)
    d:AddLuaEventListener(Tower.EEventID.ChangeRelationships_Event, function()
        print("main.lua: [combat] PK mode is " .. EntityToLuaTools.GetRolePKMode())
    end, combat)
    d:AddLuaEventListener(Tower.EEventID.RoleDie, function()
        print("main.lua: [combat] the role died: revive window")
        combat.reviveAt = combat.t + 2
    end, combat)
    d:AddLuaEventListener(Tower.EEventID.RoleRevival, function()
        print("main.lua: [combat] the role is revived (HP " .. EntityToLuaTools.GetPropertyWithType1(16) .. "/" .. EntityToLuaTools.GetPropertyWithType1(15) .. ")")
    end, combat)
    d:AddLuaEventListener(Tower.EEventID.RoleLevelUp, function()
        print("main.lua: [combat] the role reaches level " .. EntityToLuaTools.GetRoleLevel())
    end, combat)
    d:AddLuaEventListener(Tower.EEventID.ObtainTitle, function(owner, p)
        print("main.lua: [combat] title " .. p.titleId .. " gained")
    end, combat)
    d:AddLuaEventListener(Tower.EEventID.ChangeMap_Event, function()
        combat.inMap2 = EntityToLuaTools.GetMapID() == 2
    end, combat)
    combatWatch("", "role", EntityToLuaTools.GetRoleEventDispatcher())
end

local combatUpdateBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    combatUpdateBefore(deltaTime, unscaledDeltaTime)
    if not world.inGame then
        return
    end
    combat.t = combat.t + deltaTime
    if not combat.listening then
        combat.listening = true
        combatListen()
    end
    if not combatAuto then
        return
    end
    -- Until the first kill: the skill button whenever a monster is on screen and the role stands idle
    -- (again 8 s later if the attack was broken off by other input); not while a cut-scene hides the UI.
    if combat.kills == 0 and combat.attackAt ~= nil and combat.t >= combat.attackAt and allUIShown ~= false
        and EntityToLuaTools.GetEntityState(EntityToLuaTools.GetRoleEntityID()) == 1 then
        combat.attackAt = combat.t + 8
        combatSkillButton("1002")
    end
    if combat.kills > 0 and not combat.pk then
        combat.pk = true
        combatSetPkMode(5)
    end
    -- In map 2, once: the skill button on its boss (which hits back hard enough to kill the role).
    if combat.bossAt ~= nil and combat.t >= combat.bossAt and allUIShown ~= false then
        combat.bossAt = nil
        print("main.lua: [combat] map 2: skill button on the boss")
        combatSkillButton("1002")
    end
    if combat.reviveAt ~= nil and combat.t >= combat.reviveAt then
        combat.reviveAt = nil
        combatRevive(0)
    end
end
-- [combat] end -------------------------------------------------------------------------------

-- [ai] --------------------------------------------------------------------------------------
-- What the Lua side does for the AI, gathering and the escort, shortest form. The AI asks Lua through
-- LuaBrigde: IsRoleHasItem / UseRoleItem (auto potion, hang-up), HasTask, AddFuncRecommend, BuyItemFromHall
-- (no potion left), OnEscorting (escort delivered). The bag is what the server reports (RES_ITEM_CHANGE
-- 1021201: 1 item id, 2 count now); UseRoleItem sends REQ_USE_ITEM 1022201 (1 item id, 2 count); the escort
-- NPC's button sends REQ_START_ESCORT 1152201 (1 t_dart id). The AI buttons fill the LuaParam objects and
-- dispatch the input events that CAIManager hears. Once in the play state (after combat's own part) a
-- short sequence plays the player's part: gather the nearest herb (CollectionNear), hang-up on
-- (InputHangUpEvent true) until the monsters around are dead, hang-up off, escort a cart, then a
-- two-step AI list (walk, walk) that ends with AIListEnd. aiAuto = false leaves the player's part out.
aiAuto = true
local AI_RES_ITEM_CHANGE = 1021201
local AI_REQ_USE_ITEM = 1022201
local AI_REQ_START_ESCORT = 1152201
local ai = { bag = {}, listening = false, t = 0, step = 0, wait = 1, kills = 0, monsters = {} }

function LuaBrigde.IsRoleHasItem(itemId, bind) return (ai.bag[itemId] or 0) > 0 end
function LuaBrigde.UseRoleItem(itemId, count, auto)
    print("main.lua: [ai] use item " .. itemId .. " x" .. count .. (auto and " (auto)" or "") .. ", bag has " .. (ai.bag[itemId] or 0))
    NetworkManager.GetInstance():SendToGame(AI_REQ_USE_ITEM, "\8" .. pbVarint(itemId) .. "\16" .. pbVarint(count))
end
LuaBrigde.HasTask = LuaBrigde.HasTask or function(taskId) return false end
function LuaBrigde.AddFuncRecommend(kind) print("main.lua: [ai] recommend function " .. kind) end
function LuaBrigde.BuyItemFromHall(itemId, count, auto) print("main.lua: [ai] buy item " .. itemId .. " x" .. count .. " (no gold shop here)") end
function LuaBrigde.OnEscorting() print("main.lua: [ai] OnEscorting: escort delivered") end

local aiMessageBefore = netOnMessage
function netOnMessage(id, code, content, len)
    if id ~= AI_RES_ITEM_CHANGE then
        return aiMessageBefore(id, code, content, len)
    end
    local f = pbFields(content)
    ai.bag[f[1]] = f[2] or 0
    print("main.lua: [ai] bag: item " .. f[1] .. " now " .. ai.bag[f[1]])
end

local function aiInput(evtId, param, flag)
    param = param or Tower.CNewAIParam.New()
    param.evtId = Tower.EEventID[evtId]
    param.boolValue = flag == true
    print("main.lua: [ai] " .. evtId .. (flag ~= nil and (" " .. tostring(flag)) or ""))
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID[evtId], param)
end

local function aiListen()
    local d = Tower.Global.g_eventDispatcher
    local function log(name) d:AddLuaEventListener(Tower.EEventID[name], function() print("main.lua: [ai] event " .. name) end, ai) end
    for _, name in ipairs({ "HangUpToggleEvent", "EscortStop", "PhasesChange" }) do log(name) end
    d:AddLuaEventListener(Tower.EEventID.EscortStateChange, function()
        local escorting = EntityToLuaTools.GetEscortState()
        if escorting ~= ai.escorting then print("main.lua: [ai] event EscortStateChange: escorting " .. tostring(escorting)) end
        ai.escorting = escorting
    end, ai)
    d:AddLuaEventListener(Tower.EEventID.RemoveCollection, function()
        print("main.lua: [ai] event RemoveCollection: gathering over")
        if ai.step == 1 then ai.wait = 1 end
    end, ai)
    d:AddLuaEventListener(Tower.EEventID.AIListEnd, function() print("main.lua: [ai] event AIListEnd") end, ai)
    d:AddLuaEventListener(Tower.EEventID.MiniMapAddEntity, function(owner, p)
        if p.entityType == 6 and not ai.monsters[p.entityID] then
            ai.monsters[p.entityID] = true
            EntityToLuaTools.GetEntityEventDispatcher(p.entityID):AddLuaEventListener(Tower.EEventID.EntityDead_Event, function()
                ai.kills = ai.kills + 1
                print("main.lua: [ai] monster " .. p.entityID .. " dead (" .. ai.kills .. " so far)")
            end, ai)
        end
    end, ai)
end

local aiSteps = {
    function()
        -- after combat's own part (its skill button until the first kill), or 60 s in
        if ai.kills < 1 and ai.t < 60 then return nil end
        if ai.firstKillAt == nil then ai.firstKillAt = ai.t end
        if ai.t < ai.firstKillAt + 3 then return nil end
        aiInput("CollectionNear")
        return 30
    end,
    function()
        EntityToLuaTools.ToggleRoleAI(true)
        aiInput("InputHangUpEvent", Tower.LuaParam.RoleHangUpParam, true)
        ai.hangUpAt = ai.t
        return 3
    end,
    function()
        -- off once the four monsters of map 1 are dead (one by combat's part), or after 70 s
        if ai.kills < 4 and ai.t < ai.hangUpAt + 70 then return nil end
        aiInput("InputHangUpEvent", Tower.LuaParam.RoleHangUpParam, false)
        return 2
    end,
    function()
        print("main.lua: [ai] escort NPC button: start escort 4001")
        NetworkManager.GetInstance():SendToGame(AI_REQ_START_ESCORT, "\8" .. pbVarint(4001))
        return 25
    end,
    function()
        local p = Tower.LuaParam.AiListParam
        p.m_start = 0
        p.m_aiList = "1+30+0+12;1+32+0+12"
        aiInput("AIList", p, true)
        return 1
    end,
}

local aiUpdateBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    aiUpdateBefore(deltaTime, unscaledDeltaTime)
    if not aiAuto or not world.inGame or ai.step >= #aiSteps then
        return
    end
    if not ai.listening then
        ai.listening = true
        aiListen()
    end
    ai.t = ai.t + deltaTime
    ai.wait = ai.wait - deltaTime
    if ai.wait <= 0 then
        local wait = aiSteps[ai.step + 1]()
        if wait ~= nil then
            ai.step = ai.step + 1
            ai.wait = wait
        else
            ai.wait = 1
        end
    end
end
-- [ai] end ---------------------------------------------------------------------------------

-- [sdk] begin --------------------------------------------------------------------------------
-- What the Lua login, exit and pay UI does with the channel SDK, shortest form: it dispatches SDKLogin,
-- SDKLogout, SDKExit and SDKPay (SelroTorCallback, which SDKManager.Initialize put on the launcher object,
-- asks the SDK) and hears the answers: LoginSuccess with the user (CLoginParam), LogoutSuccess, PaySuccess,
-- PayFailed. The pay window fills a CPayInfoParam with an OrderInfo and the role's GameRoleInfo. Steps, one
-- every 2 s: sign in, the device id, log out, sign in again, exit (the player cancels its confirm); once the
-- role is in the game, a payment.
local sdk = { step = 0, t = 0 }

local function sdkListen()
    local d = Tower.Global.g_eventDispatcher
    d:AddLuaEventListener(Tower.EEventID.LoginSuccess, function(owner, p)
        print("main.lua: [sdk] LoginSuccess user " .. tostring(p:GetUserId()) .. " token " .. tostring(p:GetUserToken())
            .. " channel " .. tostring(p:GetChannelId()))
    end, sdk)
    for _, name in ipairs({ "LoginFailed", "LogoutSuccess", "LogoutFailed", "PaySuccess", "PayFailed", "PayCancel" }) do
        d:AddLuaEventListener(Tower.EEventID[name], function() print("main.lua: [sdk] " .. name) end, sdk)
    end
end

local function sdkDispatch(name, param)
    print("main.lua: [sdk] " .. name)
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID[name], param)
end

-- The pay window's buy button: one goods item for amount yuan, paid by the role in the game.
function sdkPay(goodsId, goodsName, amount)
    local order = OrderInfo.New()
    order.goodsID = goodsId
    order.goodsName = goodsName
    order.goodsDesc = goodsName .. " x1"
    order.count = 1
    order.amount = amount
    order.cpOrderID = goodsId .. "-" .. os.time()
    order.extrasParams = EntityToLuaTools.GetRoleId()
    local role = GameRoleInfo.New()
    role.serverID = LuaBrigde.GetServerId()
    role.serverName = LuaBrigde.GetServerName()
    role.gameRoleID = EntityToLuaTools.GetRoleId()
    role.gameRoleName = EntityToLuaTools.GetRoleName()
    role.gameRoleLevel = tostring(EntityToLuaTools.GetRoleLevel())
    local p = Tower.StaticParam.CPayInfoParam.New()
    p:SetOrderInfo(order)
    p:SetRoleInfo(role)
    sdkDispatch("SDKPay", p)
end

local sdkSteps = {
    function() sdkListen(); sdkDispatch("SDKLogin") end,
    function() print("main.lua: [sdk] device id " .. EntityToLuaTools.GetUniqueDeviceId() .. ", channel " .. EntityToLuaTools.GetChannelType()) end,
    function() sdkDispatch("SDKLogout") end,
    function() sdkDispatch("SDKLogin") end,
    function() sdkDispatch("SDKExit") end,
    function()
        if not world.inGame then return false end
        sdkPay("1001", "60元宝", 6)
    end,
}

local sdkUpdateBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    sdkUpdateBefore(deltaTime, unscaledDeltaTime)
    sdk.t = sdk.t + deltaTime
    if sdk.step < #sdkSteps and sdk.t >= 2 and sdkSteps[sdk.step + 1]() ~= false then
        sdk.step = sdk.step + 1
        sdk.t = 0
    end
end
-- [sdk] end ----------------------------------------------------------------------------------

-- [cut-scenes and feedback] begin -------------------------------------------------------------
-- What the Lua quest and feedback windows do, shortest form. A quest plays a cut-scene by its t_serial id
-- (serialPlay): it fills a CAIPlaySerialParam and dispatches PlaySerial (CAIManager → CAIPlaySerial →
-- CSerialManager.Play of the row's t_name, the sequence's bundle). The sequence's windows come back through
-- LuaBrigde: OpenWindow / CloseWindow with a "Serial3D/" script (black screen, skip button, dialog, UI text),
-- and ToggleAllUI (false while a t_is_hide cut-scene plays, true once CAIPlaySerial has its end). The feedback
-- window (feedbackSend) hands its text and the server to PlayerTickling.UploadingTickling, which posts the form
-- to t_global 10375; its tip comes back through LuaBrigde.ShowTip. Once in the play state the player's part:
-- 3 s in, the map's opening cut-scene (t_serial 1); at its end, one feedback post.
local serial = { windows = {}, lastId = 1000, t = 0, step = 0 }

local serialOpenBefore = LuaBrigde.OpenWindow
function LuaBrigde.OpenWindow(script, prefab, sync, ...)
    if string.sub(tostring(script), 1, 9) ~= "Serial3D/" then
        return serialOpenBefore(script, prefab, sync, ...)
    end
    local args = {}
    for i = 1, select("#", ...) do args[i] = tostring((select(i, ...))) end
    serial.lastId = serial.lastId + 1
    serial.windows[serial.lastId] = script
    print("main.lua: [serial] open " .. script .. " (" .. tostring(prefab) .. ") " .. table.concat(args, ", ") .. " -> window " .. serial.lastId)
    return serial.lastId
end

local serialCloseBefore = LuaBrigde.CloseWindow
function LuaBrigde.CloseWindow(id, cache, checkErr, cacheTime)
    if serial.windows[id] == nil then
        return serialCloseBefore(id, cache, checkErr, cacheTime)
    end
    print("main.lua: [serial] close window " .. id .. " " .. serial.windows[id])
end

local serialToggleBefore = LuaBrigde.ToggleAllUI
function LuaBrigde.ToggleAllUI(show)
    if serialToggleBefore ~= nil then serialToggleBefore(show) end
    allUIShown = show   -- the buttons the other parts press are hidden while false
    print("main.lua: [serial] ToggleAllUI " .. tostring(show) .. (show and ": the cut-scene is over" or ": a cut-scene plays"))
    if show then serial.ended = true end
end

function serialPlay(serialId)
    print("main.lua: [serial] PlaySerial " .. serialId)
    local p = CAIPlaySerialParam.New()
    p.evtId = Tower.EEventID.PlaySerial
    p.m_serialId = serialId
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.PlaySerial, p)
end

function feedbackSend(text)
    print("main.lua: [feedback] send \"" .. text .. "\" (server " .. net.serverId .. ")")
    PlayerTickling.GetInstance():UploadingTickling(text, net.serverId, net.serverName or "")
end

local serialUpdateBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    serialUpdateBefore(deltaTime, unscaledDeltaTime)
    if not world.inGame or serial.step >= 2 then
        return
    end
    serial.t = serial.t + deltaTime
    if serial.step == 0 and serial.t >= 3 then
        serial.step = 1
        serialPlay(1)
    elseif serial.step == 1 and serial.ended then
        serial.step = 2
        feedbackSend("新手村的剧情很好看")
    end
end
-- [cut-scenes and feedback] end ---------------------------------------------------------------

-- [sound and settings] begin -------------------------------------------------------------------
-- What the Lua login and settings windows do, shortest form. The login window, as it opens, tells C#
-- (LoginWndOpen_Event: StartUpManager lets the start-up UI go and DeviceSetting sets the screen size). The
-- settings window's switches are CGameSetting's Settings, kept in PlayerPrefs: music off stops the BGM, on plays
-- the map's BGM again (CMap.PlayBGM); its buttons click through SndBridge (a UI sound by bundle name). What is
-- heard is in the launcher's "[sound]" lines. Once in the play state the player's part, 20 s in (after the
-- opening cut-scene): the music switch is read; on, it is clicked off; off (kept from a run before), that is
-- said and it is clicked back on.
local snd = { t = 0, done = false, loginTold = false }

local sndUpdateBefore = UpdateBeat
function UpdateBeat(deltaTime, unscaledDeltaTime)
    sndUpdateBefore(deltaTime, unscaledDeltaTime)
    if not snd.loginTold then
        snd.loginTold = true
        print("main.lua: [sound] login window open (LoginWndOpen_Event)")
        Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.LoginWndOpen_Event, nil)
    end
    if not world.inGame or snd.done then
        return
    end
    snd.t = snd.t + deltaTime
    if snd.t < 20 then
        return
    end
    snd.done = true
    local music = Tower.CGameSetting.GetInstance().SndMusicOn
    print("main.lua: [sound] settings window opened, click sound " .. SndBridge.PlayEffect("snd_ui_click", false))
    if music.Value then
        print("main.lua: [sound] music is on: switching it off")
        music.Value = false
    else
        print("main.lua: [sound] music came back off from PlayerPrefs: switching it on")
        music.Value = true
    end
    print("main.lua: [sound] music setting now " .. tostring(music.Value))
end
-- [sound and settings] end ---------------------------------------------------------------------

-- [windows] begin -----------------------------------------------------------------------------------
-- The window scripts that have a C# class, shortest form. A window opens through the window framework
-- (WindowManager: the prefab Resources/_Prefab/UI/<prefab> on the script's layer, its instance named by the
-- window id) and its script inits the C# class on it as the game's scripts do; the id goes back to C#, which
-- closes the window with it (CloseWindw). Closing tells the windows (CloseWnd with the id: the one closing drops
-- its listeners) and closes it. C# opens the friends window (private chat), the add-friend window (FriendsWnd's
-- add button), the target's head panel and the monster's label (CPlayerInput); Lua opens the others where the
-- game does: on entering the play state the ones it keeps open there (main-city chat, exp and gold tips, level
-- tips), the chat window after the chat part, the friends window in the friends part, the apply list when an
-- apply comes. A script open already gives its window's id again. Scripts without a class here go on as before.
local wnd = { lastId = 2000, byId = {}, byScript = {}, comp = {}, inGame = false }
local wndClasses = {
    ["Chat/MainCityChatWnd"] = { "MainCityChatWnd", "Hold", function(c) c:Init() end },
    ["Tips/ExpAndGoldTips"] = { "CExpAndGoldTips", "Notice" },
    ["Tips/LevelTips"] = { "CLevelTips", "Notice" },
    ["Chat/ChatWnd"] = { "ChatWnd", "Popup", function(c, id) c:Init(id, WindowManager.Singleton.canvasScaler) end,
        function(c) c:Clear() end },
    ["Mailfriend/wnd_friendDT"] = { "FriendsWnd", "Popup",
        function(c, id, p) c:Init(id, WindowManager.Singleton.canvasScaler, p ~= nil and p.roleId or "") end },
    ["Friends/AddFriendRootWnd"] = { "AddFriendsWnd", "Popup", function(c, id) c:Init(id) end },
    ["Friends/ApplyListWnd"] = { "ApplyListWnd", "Popup", function(c, id) c:Init(id) end },
    ["InGame/EntityTopHeadWnd"] = { "EntityTopHeadWnd", "HUD", function(c, id, p) c:Init(p) end },
    ["InGame/MonsterHangPointWnd"] = { "MonsterHangPointWnd", "HUD",
        function(c, id, p) c.canvasScaler = WindowManager.Singleton.canvasScaler; c:Init(p) end },
}

-- The id of script's window (opened now, or open already); nil when the script has no C# class here.
local function wndOpen(script, prefab, param)
    local class = wndClasses[script]
    if class == nil then
        return nil
    end
    if wnd.byScript[script] ~= nil then
        return wnd.byScript[script]
    end
    wnd.lastId = wnd.lastId + 1
    local id = wnd.lastId
    local win = WindowManager.Singleton:Open(prefab, UILayer[class[2]], tostring(id), false, script)
    if win == nil then
        print("main.lua: [windows] no prefab " .. prefab .. " for " .. script)
        return 0
    end
    local c = win:GetComponent(class[1])
    if class[3] ~= nil then
        class[3](c, id, param)
    end
    wnd.byId[id], wnd.byScript[script], wnd.comp[id] = script, id, c
    print("main.lua: [windows] open " .. script .. " (" .. prefab .. ") as window " .. id .. ": " .. class[1]
        .. (class[3] ~= nil and " inited" or ""))
    return id
end

local wndOpenBefore = LuaBrigde.OpenWindow
function LuaBrigde.OpenWindow(script, prefab, sync, ...)
    return wndOpen(script, prefab, (...)) or wndOpenBefore(script, prefab, sync, ...)
end

local wndOpen1Before = LuaBrigde.OpenWindow1
function LuaBrigde.OpenWindow1(script, prefab, sync, param)
    return wndOpen(script, prefab, param) or wndOpen1Before(script, prefab, sync, param)
end

local wndCloseBefore = LuaBrigde.CloseWindow
function LuaBrigde.CloseWindow(id, cache, checkErr, cacheTime)
    id = math.tointeger(id) or id
    local script = wnd.byId[id]
    if script == nil then
        return wndCloseBefore(id, cache, checkErr, cacheTime)
    end
    local onClose = wndClasses[script][4]
    if onClose ~= nil then
        onClose(wnd.comp[id])
    end
    Tower.LuaParam.sCloseWndParam.m_id = id
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.CloseWnd, Tower.LuaParam.sCloseWndParam)
    WindowManager.Singleton:Close(tostring(id))
    wnd.byId[id], wnd.byScript[script], wnd.comp[id] = nil, nil, nil
    print("main.lua: [windows] closed window " .. id .. " " .. script)
end

local wndListen = Tower.Global.g_eventDispatcher
wndListen:AddLuaEventListener(Tower.EEventID.SwitchState_Event, function()
    if wnd.inGame then
        return
    end
    wnd.inGame = true
    LuaBrigde.OpenWindow("Chat/MainCityChatWnd", "wnd_mainCityChat", false)
    LuaBrigde.OpenWindow("Tips/ExpAndGoldTips", "wnd_expAndGoldTips", false)
    LuaBrigde.OpenWindow("Tips/LevelTips", "wnd_levelTips", false)
end, wnd)
wndListen:AddLuaEventListener(Tower.EEventID.FriendPrompt, function(owner, p)
    if p.m_type == 2 and EntityToLuaTools.GetApplyListNum() > 0 then
        print("main.lua: [windows] an apply came: open the apply list")
        LuaBrigde.OpenWindow("Friends/ApplyListWnd", "wnd_applyList", false)
    end
end, wnd)
-- [windows] end -------------------------------------------------------------------------------------
