/// <summary>
/// 游戏角色信息，上报时使用。
/// </summary>
public class GameRoleInfo
{
    /// <summary>
    /// All role fields are kept as strings, including numeric-looking ones such as level and
    /// balance.
    /// </summary>
    public string serverName;
    public string serverID;
    public string gameRoleName;
    public string gameRoleID;
    public string gameRoleBalance;
    public string vipLevel;
    public string gameRoleLevel;
    public string partyName;
    public string roleCreateTime;

    public string ToString()
    {
        // Each label follows the previous value directly, so serverName "S1" and serverID "7" give
        // "serverName: S1serverID: 7…"; a null field adds nothing after its label.
        return "serverName: " + serverName +
            "serverID: " + serverID +
            "gameRoleName: " + gameRoleName +
            "gameRoleID: " + gameRoleID +
            "gameRoleBalance: " + gameRoleBalance +
            "vipLevel: " + vipLevel +
            "gameRoleLevel: " + gameRoleLevel +
            "partyName: " + partyName +
            "roleCreateTime: " + roleCreateTime;
    }
}
