/*
 * Sends a player feedback message to a remote endpoint as a form POST. UploadingTickling takes the
 * endpoint from global config entry 10375 when it exists, and otherwise keeps the built-in URL. It
 * then starts the coroutine, which gathers role data from CRole, posts the form with Unity's WWW
 * and shows a failure or success tip through LuaBrigde.
 */
using Tower;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Data.Beans;

public class PlayerTickling
{
    private PlayerTickling() { }

    private static PlayerTickling instance;
    private string url = "http://feedback.example:17951/v1/feedback/";
    public static PlayerTickling GetInstance()
    {
        if (instance == null)
        {
            instance = new PlayerTickling();
        }
        return instance;
    }



    public void UploadingTickling(string tickling, int servicesId, string servicesName)
    {
        t_globalBean globalTermBean = ConfigBean.getBean<t_globalBean, int>(10375);
        if (globalTermBean != null)
        {
            // The field is overwritten on every call that finds the entry, so it keeps the
            // configured value afterwards.
            url = globalTermBean.t_string_param;
        }
        CoroutineManager.Singleton.StartCoroutine(CUploadingTickling(tickling,servicesId, servicesName));
    }

    IEnumerator CUploadingTickling(string tickling, int servicesId, string servicesName)
    {
        string role_id = CRole.GetInstance().GetRoleId();
        string role_name = CRole.GetInstance().GetName();
        int role_level = CRole.GetInstance().GetLevel();
        int vip_level = CRole.GetInstance().GetVipLevel();

        string content = tickling;

        // Commit time is in whole seconds: milliseconds are divided by 1000 and truncated, so 1699
        // ms gives 1.
        int commit_at = (int)(TimeUtils.currentMilliseconds(false, false, false) / 1000);


        WWWForm form = new WWWForm();
        // The area id is the server id under integer division by 1000, so server 12005 gives area
        // 12.
        form.AddField("area_id",servicesId / 1000);
        form.AddField("area_name","自己搞拿不到数据");
        form.AddField("server_id", servicesId);
        form.AddField("server_name",servicesName);
        form.AddField("role_id", role_id);
        form.AddField("role_name", role_name);
        form.AddField("channel", SDKManager.Singleton.GetChannelType());
        form.AddField("role_level", role_level);
        form.AddField("vip_level", vip_level);
        form.AddField("register_at", -1);
        form.AddField("commit_at", commit_at);
        form.AddField("content", content);

        WWW getData = new WWW(url, form);
        // Yielding the WWW suspends the coroutine until the request finishes, whether it succeeds
        // or fails.
        yield return getData;
        Debug.Log(getData.url);
        if (getData.error != null)
        {
            Debug.Log(getData.error);
            LuaBrigde.GetInstance().ShowTip(1, "提交失败");
        }
        else
        {
            Debug.Log(getData.text);
            // The success tip text comes from language entry 138001 and is shown with tip type 2,
            // while a failure uses type 1.
            string contentStr = ConfigBean.getBean<t_languageBean, int>(138001).t_content;
            LuaBrigde.GetInstance().ShowTip(2,contentStr);
            
        }
    }
}
