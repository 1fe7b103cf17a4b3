-- Start-up stage (StartUpManager / StartUpLuaBridge call these globals). No UI here: each step is
-- logged, the splash ends at once, and every popup is answered at once through StartUpLuaBridge
-- (updates accepted; no network / write error: quit).

local bridge = StartUpLuaBridge.Singleton

function showSplash()
    print("startup.lua: showSplash")
    Tower.Global.g_eventDispatcher:DispatchEvent(Tower.EEventID.SplashEnd, nil)
end

function start(needResUpdate, needServerListAndNotice, needForceUpdate)
    print("startup.lua: start", needResUpdate, needServerListAndNotice, needForceUpdate)
end

function setVersion(appVersion, resVersion)
    print("startup.lua: setVersion app " .. tostring(appVersion) .. " res " .. tostring(resVersion))
end

function updateProgress(loaded, total, kind)
    print("startup.lua: updateProgress", loaded, total, kind)
end

function showUpdatePopup(title, tip, size)
    print("startup.lua: showUpdatePopup", title, tip, size, "-> yes")
    bridge:OnChooseYes()
end

function showNewAppPopup(oldVersion, newVersion, size)
    print("startup.lua: showNewAppPopup " .. tostring(oldVersion) .. " -> " .. tostring(newVersion), size, "-> yes")
    bridge:OnChooseYes()
end

function showNoNetPopup()
    print("startup.lua: showNoNetPopup -> no")
    bridge:OnChooseNo()
end

function showWriteFileErrorPopup()
    print("startup.lua: showWriteFileErrorPopup -> no")
    bridge:OnChooseNo()
end

-- The start-up UI object that C# destroys when the login window opens: there is no UI, so none.
function getUIObj()
    return nil
end

-- Resources to release after the login window opens, '+'-separated: the start-up loaded none.
function exit()
    print("startup.lua: exit")
    return ""
end
