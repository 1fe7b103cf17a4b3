// [windows] The player's hand in the windows that have a C# class, in one launcher run: once main.lua (or the
// game's C#) has opened them, it uses their controls as a player would (pointer events through ExecuteEvents,
// text typed into their input fields):
//   the chat window: send with an empty line (refused), then an emoticon and a line typed and sent; when the line
//   comes back, what its rich text shows (labels with their colours, images); the voice button tapped (refused as
//   too short), then held for 2 s (a voice message recorded on the silent microphone and sent); when it comes
//   back, a tap on it plays it; close;
//   the friends window: its add button, then in the add-friend window add with the name empty (refused), and
//   the first recommended player's name typed and added; the team invite on that friend (its head, then the menu's button);
//   the apply list: agree on the apply that comes.
// And what the exp, gold and level tips show. Lines start with "[windows]".
using System.Collections.Generic;
using Tower;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Launcher
{
    static class WindowPlay
    {
        static int s_chat, s_friends, s_cells;
        static float s_chatAt, s_friendsAt;
        static readonly Dictionary<int, string> s_tips = new Dictionary<int, string>();

        /// <summary>Called after each frame.</summary>
        public static void Frame()
        {
            float now = Time.time;
            Chat(now);
            Friends(now);
            Tips(CExpAndGoldTips.GetInstance(), "exp and gold tip");
            Tips(CLevelTips.GetInstance(), "level tip");
        }

        static void Chat(float now)
        {
            ChatWnd wnd = Object.FindObjectOfType<ChatWnd>();
            if (wnd == null || now - s_chatAt < 1f)
            {
                return;
            }
            Transform t = wnd.transform;
            ZUIInputField input = t.Find("WindowContent/intchat").GetComponent<ZUIInputField>();
            switch (s_chat)
            {
                case 0:
                    Next(ref s_chat, ref s_chatAt, now, "chat window: send pressed with an empty line");
                    Click(t.Find("WindowContent/btnSent"));
                    break;
                case 1:
                    s_cells = Views(t, "WindowContent/contentList").Count;
                    Click(t.Find("imgbiaoqing/imgBg/imgMask/cellBiaoqing1"));
                    input.text += "大家好";
                    Next(ref s_chat, ref s_chatAt, now, "chat window: emoticon and text typed: " + input.text + ", send pressed");
                    Click(t.Find("WindowContent/btnSent"));
                    break;
                case 2:
                    ChatText line = NewCell<ChatText>(t, "WindowContent/contentList");
                    if (line != null)
                    {
                        Next(ref s_chat, ref s_chatAt, now, "chat window: the line came back: " + RichText(line.ShowObj.transform.Find("imgqipao/ZUIImageRichText")));
                    }
                    break;
                case 3:
                case 5:
                    Pointer(t.Find("WindowContent/btnyuyin"), ExecuteEvents.pointerDownHandler);
                    Next(ref s_chat, ref s_chatAt, now, "chat window: voice button pressed");
                    break;
                case 4:
                    Pointer(t.Find("WindowContent/btnyuyin"), ExecuteEvents.pointerUpHandler);
                    Next(ref s_chat, ref s_chatAt, now, "chat window: voice button released after a short tap");
                    break;
                case 6:
                    if (now - s_chatAt < 2f) return;
                    s_cells = Views(t, "WindowContent/contentList").Count;
                    Pointer(t.Find("WindowContent/btnyuyin"), ExecuteEvents.pointerUpHandler);
                    Next(ref s_chat, ref s_chatAt, now, "chat window: voice button released");
                    break;
                case 7:
                    ChatVoice voice = NewCell<ChatVoice>(t, "WindowContent/contentList");
                    if (voice != null)
                    {
                        Next(ref s_chat, ref s_chatAt, now, "chat window: the voice message came back ("
                            + voice.ShowObj.transform.Find("btnvoice/texmiaoshu").GetComponent<ZUIText>().text + "): tapped");
                        Click(voice.ShowObj.transform.Find("btnvoice"));
                    }
                    break;
                case 8:
                    if (!YoumeIMManager.GetInstance().GetIsPlaying())
                    {
                        Next(ref s_chat, ref s_chatAt, now, "chat window: the voice message played; close pressed");
                        Click(t.Find("WindowContent/btnclose"));
                    }
                    break;
            }
        }

        static void Friends(float now)
        {
            FriendsWnd wnd = Object.FindObjectOfType<FriendsWnd>();
            if (wnd == null || now - s_friendsAt < 1f)
            {
                return;
            }
            Transform t = wnd.transform;
            switch (s_friends)
            {
                case 0:
                    Next(ref s_friends, ref s_friendsAt, now, "friends window: add pressed");
                    Click(t.Find("WindowContent/Down/btnAdd"));
                    break;
                case 1:
                    AddFriendsWnd empty = Object.FindObjectOfType<AddFriendsWnd>();
                    if (empty != null)
                    {
                        Next(ref s_friends, ref s_friendsAt, now, "add-friend window: add pressed with the name empty");
                        Click(empty.transform.Find("WindowContent/middle/btnpreciseAdd"));
                    }
                    break;
                case 2:
                    AddFriendsWnd add = Object.FindObjectOfType<AddFriendsWnd>();
                    Transform first = add == null ? null : add.transform.Find("WindowContent/imglistDT/imgrecommendDT1");
                    if (first != null && first.gameObject.activeSelf)
                    {
                        ZUIInputField name = add.transform.Find("WindowContent/middle/inputName").GetComponent<ZUIInputField>();
                        name.text = first.Find("txtplayerName").GetComponent<ZUIText>().text;
                        Next(ref s_friends, ref s_friendsAt, now, "add-friend window: " + name.text + " typed, add pressed");
                        Click(add.transform.Find("WindowContent/middle/btnpreciseAdd"));
                    }
                    break;
                case 3:
                    FriendItem friend = Cell<FriendItem>(t, "WindowContent/friendList");
                    if (friend != null)
                    {
                        Next(ref s_friends, ref s_friendsAt, now, "friends window: "
                            + friend.ShowObj.transform.Find("txtfriendName").GetComponent<ZUIText>().text + "'s head pressed");
                        Click(friend.ShowObj.transform.Find("imghead"));
                    }
                    break;
                case 4:
                    Next(ref s_friends, ref s_friendsAt, now, "friends window: team invite pressed");
                    Click(t.Find("WindowContent/imgdropDown/btnteamInvite"));
                    break;
                case 5:
                    ApplyListWnd applies = Object.FindObjectOfType<ApplyListWnd>();
                    ApplyListItem apply = applies == null ? null : Cell<ApplyListItem>(applies.transform, "WindowContent/friendList");
                    if (apply != null)
                    {
                        Next(ref s_friends, ref s_friendsAt, now, "apply list: " + apply.ShowObj.transform.Find("Listcontent/imgbatchListDT/txtplayerName")
                            .GetComponent<ZUIText>().text + " applies, agree pressed");
                        Click(apply.ShowObj.transform.Find("Listcontent/btnagree"));
                    }
                    break;
            }
        }

        /// <summary>Each tip the window shows (a copy of its template with the tip's text), once.</summary>
        static void Tips(MonoBehaviour wnd, string what)
        {
            if (wnd == null)
            {
                return;
            }
            foreach (ZUIText text in wnd.GetComponentsInChildren<ZUIText>())
            {
                string last;
                int id = text.GetInstanceID();
                if (!string.IsNullOrEmpty(text.text) && (!s_tips.TryGetValue(id, out last) || last != text.text))
                {
                    s_tips[id] = text.text;
                    Debug.Log("[windows] " + what + ": " + text.text);
                }
            }
        }

        static List<ZUIListCellView> Views(Transform wnd, string list)
        {
            return wnd.Find(list).GetComponent<ZUIList>().GetViews();
        }

        /// <summary>The last cell of type T that the list shows, or null.</summary>
        static T Cell<T>(Transform wnd, string list) where T : ZUIListCellView
        {
            List<ZUIListCellView> views = Views(wnd, list);
            T found = null;
            foreach (ZUIListCellView view in views)
            {
                if (view is T && view.IsShowing) found = (T)view;
            }
            return found;
        }

        /// <summary>The list's last cell when it is a shown T added since s_cells were counted, or null.</summary>
        static T NewCell<T>(Transform wnd, string list) where T : ZUIListCellView
        {
            List<ZUIListCellView> views = Views(wnd, list);
            T last = views.Count > s_cells ? views[views.Count - 1] as T : null;
            return last != null && last.IsShowing ? last : null;
        }

        /// <summary>A rich text's parts as it lays them out: labels with their text and colour, images with their sprite.</summary>
        static string RichText(Transform rich)
        {
            List<string> parts = new List<string>();
            foreach (Graphic g in rich.GetComponentsInChildren<Graphic>())
            {
                if (g is Text) parts.Add("label \"" + ((Text)g).text + "\" " + g.color);
                else if (g is Image && ((Image)g).sprite != null) parts.Add("image " + ((Image)g).sprite.name);
            }
            return string.Join(", ", parts);
        }

        static void Click(Transform control)
        {
            Pointer(control, ExecuteEvents.pointerClickHandler);
        }

        static void Pointer<T>(Transform control, ExecuteEvents.EventFunction<T> handler) where T : IEventSystemHandler
        {
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.pointerPress = data.pointerEnter = control.gameObject;
            ExecuteEvents.Execute(control.gameObject, data, handler);
        }

        static void Next(ref int stage, ref float at, float now, string text)
        {
            Debug.Log("[windows] " + text);
            stage++;
            at = now;
        }
    }
}
