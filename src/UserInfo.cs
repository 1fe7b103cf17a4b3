/// <summary>
/// ErrorMsg holds an error text that starts empty, and UserInfo adds account fields that are
/// compared by value.
/// </summary>
public class ErrorMsg
{
    public string errMsg = string.Empty;
}

public class UserInfo:ErrorMsg
{
    //平台的ID
    public string uid;
    //游戏账户ID
    public string userName;
    //一次性的验证Token
    public string token;

    public override bool Equals(object obj)
    {
        if (!(obj is UserInfo))
        {
            return false;
        }
        UserInfo user = (UserInfo)obj;
        // string.Equals treats two null fields as equal.
        return string.Equals(uid, user.uid) && string.Equals(userName, user.userName) && string.Equals(token, user.token);
    }
}
