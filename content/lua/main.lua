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

-- Network: start the socket threads, connect to the first server of the server list, log in with a
-- Lua-range message (hundreds digit 2) and read Lua's share of the message queue each frame, as
-- GameManagerInCS reads the C# share. 1000 = connected (then log in), 1001 = disconnected.
-- The pb module is an empty stand-in here, so the two log-in bodies are encoded by hand below
-- (ReqLogin: 1 account, 2 serverId; ResLogin: 1 result, 2 roleId).
local MSG_CONNECT = 1000
local MSG_DISCONNECT = 1001
local REQ_LOGIN = 1001201
local RES_LOGIN = 1001202

local net = { started = false, connectTried = false, serverId = 0 }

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

-- The first server of the server list JSON (EntityToLuaTools.GetServiceJson), nil until it is there.
local function firstServer()
    local ok, json = pcall(EntityToLuaTools.GetServiceJson)
    if not ok or json == nil or json == "" then
        return nil
    end
    local ip = json:match('"ip"%s*:%s*"([^"]+)"')
    local port = json:match('"port"%s*:%s*(%d+)')
    local id = json:match('"id"%s*:%s*(%d+)')
    local name = json:match('"name"%s*:%s*"([^"]*)"')
    if ip == nil or port == nil then
        return nil
    end
    return ip, tonumber(port), tonumber(id or 0), name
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
            netLogin("guest")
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

-- Called each frame: connects once the server list is there (one try, no reconnect), then drains Lua's share of the queue.
function netUpdate()
    if not net.started then
        NetworkManager.GetInstance():StartNetworkManager()
        Tower.Global.g_eventDispatcher:AddLuaEventListener(Tower.EEventID.SwitchState_Event, onSwitchState, net)
        net.started = true
    end
    if not net.connectTried then
        local ip, port, serverId, serverName = firstServer()
        if ip ~= nil then
            print("main.lua: connecting to " .. ip .. ":" .. port)
            net.serverId = serverId
            net.serverName = serverName
            net.connectTried = true
            MessageHandle.GetInstance():BeginConnect(ip, port)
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
    netUpdate()
end

-- LuaBrigde functions the role creation calls (CRole.SetGameRoleInfo): the server connected to above;
-- the guild name is the role's own (empty until it joins one).
LuaBrigde = LuaBrigde or {}
function LuaBrigde.GetServerId() return tostring(net.serverId) end
function LuaBrigde.GetServerName() return net.serverName or "" end
function LuaBrigde.GetRoleGuildName() return EntityToLuaTools.GetRoleGuildName() end
