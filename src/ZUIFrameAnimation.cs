/*
 * A ZUIImage that plays a frame sequence by swapping its sprite at a set rate. One of three
 * Initialize overloads supplies the frames: a Sprite array, or frame names plus an atlas name.
 * Names are resolved either by a setter callback that updates the image itself or by a getter that
 * returns a Sprite. FixedUpdate compares wall-clock time against 1000/FrameRate ms and advances
 * the index once through, wrapping, or bouncing back and forth. It then shows the frame and runs
 * any callbacks registered for that index. Start, pause, resume and stop only change flags and the
 * index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 画面帧动画
/// </summary>
[DisallowMultipleComponent]
public class ZUIFrameAnimation : ZUIImage
{

    /// <summary>
    /// 当前指针
    /// </summary>
    public int CurrentFameIndex { get; private set; }
    /// <summary>
    /// 帧序列的总数
    /// </summary>
    public int FrameCount
    {
        get
        {
            // The Sprite array takes precedence; with no sequence set the count is 0.
            if (frameSprites != null)
            {
                return frameSprites.Length;
            }
            if (frameNames != null)
            {
                return frameNames.Length;
            }
            return 0;
        }
    }
    /// <summary>
    /// 是否播放中
    /// </summary>
    public bool IsRuning { get; private set; }
    /// <summary>
    /// 循环
    /// </summary>
    public bool Loop { get; private set; }
    /// <summary>
    /// 重播模式
    /// </summary>
    public bool BounceLoop { get; private set; }
    /// <summary>
    /// 播放帧速率
    /// </summary>
    public float FrameRate { get; private set; }

    /// <summary>
    /// 重播方式
    /// </summary>
    private bool forwardWay;
    private string[] frameNames;
    private string frameAtlas;
    private Sprite[] frameSprites;
    /// <summary>
    /// 上一帧的时间
    /// </summary>
    private DateTime lastFrameTime;

    /// <summary>
    /// Used for name-based frames: it receives the image, the atlas and the frame name, and must
    /// apply the sprite itself.
    /// </summary>
    public System.Action<ZUIImage, string, string> SetImgeFunc;

    /// <summary>
    /// Used only when SetImgeFunc is null; its return value becomes the sprite.
    /// </summary>
    public System.Func<string, string, Sprite> SpriteGetter;
    /// <summary>
    /// 帧动画的帧序列及参数
    /// </summary>
    /// <param name="frames">帧序列</param>
    /// <param name="frameRate">播放帧速率</param>
    /// <param name="loop">循环</param>
    /// <param name="bounceLoop">重播模式</param>
    /// <param name="startAnimationNow">播放</param>
    public void Initialize(Sprite[] frames, float frameRate, bool loop = true, bool bounceLoop = false, bool startAnimationNow = true)
    {
        // Only this overload checks its input. An empty array logs an error and keeps the sequence
        // that was set before.
        if (frames == null || frames.Length == 0)
        {
            Debug.LogError("帧序列不能为空");
            return;
        }
        Loop = loop;
        frameNames = null;
        BounceLoop = bounceLoop;
        frameSprites = frames;
        // Clamped so that 1000/FrameRate never divides by zero; a rate of 0 gives an interval of
        // 10,000,000 ms.
        FrameRate = Mathf.Max(frameRate, 0.0001f);
        if (startAnimationNow)
        {
            if (!loop)
            {
                StartAnimationOnce(0);
            }
            else
            {
                StartAnimationWithLoop(0, bounceLoop);
            }
        }

    }

    /// <summary>
    /// 帧动画的帧序列及参数
    /// </summary>
    /// <param name="fraNames"></param>
    /// <param name="atlas"></param>
    /// <param name="getImgDelegate"></param>
    /// <param name="frameRate"></param>
    /// <param name="loop"></param>
    /// <param name="bounceLoop"></param>
    /// <param name="startAnimationNow"></param>
    public void Initialize(string[] fraNames, string atlas, System.Action<ZUIImage, string, string> getImgDelegate, float frameRate, bool loop = true, bool bounceLoop = false, bool startAnimationNow = true)
    {
        Loop = loop;
        BounceLoop = bounceLoop;
        frameNames = fraNames;
        frameAtlas = atlas;
        SetImgeFunc = getImgDelegate;
        // Clearing the other sources matters because showCurrentFrame tries the Sprite array
        // first.
        frameSprites = null;
        SpriteGetter = null;
        FrameRate = Mathf.Max(frameRate, 0.0001f);
        if (startAnimationNow)
        {
            if (!loop)
            {
                StartAnimationOnce(0);
            }
            else
            {
                StartAnimationWithLoop(0, bounceLoop);
            }
        }

    }
      /// <summary>
    /// 帧动画的帧序列及参数
    /// </summary>
    /// <param name="fraNames"></param>
    /// <param name="atlas"></param>
    /// <param name="getImgDelegate"></param>
    /// <param name="frameRate"></param>
    /// <param name="loop"></param>
    /// <param name="bounceLoop"></param>
    /// <param name="startAnimationNow"></param>
    public void Initialize(string[] fraNames, string atlas,System.Func<string,string,Sprite> spriteDelege, float frameRate, bool loop = true, bool bounceLoop = false, bool startAnimationNow = true)
    {
        Loop = loop;
        BounceLoop = bounceLoop;
        frameNames = fraNames;
        frameAtlas = atlas;
        SetImgeFunc = null;
        frameSprites=null;
        SpriteGetter=spriteDelege;
        FrameRate = Mathf.Max(frameRate, 0.0001f);
        if (startAnimationNow)
        {
            if (!loop)
            {
                StartAnimationOnce(0);
            }
            else
            {
                StartAnimationWithLoop(0, bounceLoop);
            }
        }

    }
    /// <summary>
    /// 单次播放
    /// </summary>
    /// <param name="fromFrame"></param>
    public void StartAnimationOnce(int fromFrame = 0)
    {
        // Shows fromFrame at once. An index past the end shows nothing new, and the next tick then
        // ends playback.
        Loop = false;
        IsRuning = true;
        CurrentFameIndex = fromFrame;
        showCurrentFrame();
    }

    /// <summary>
    /// 循环播放
    /// </summary>
    /// <param name="fromFrame"></param>
    /// <param name="bounce"></param>
    public void StartAnimationWithLoop(int fromFrame = 0, bool bounce = false)
    {
        Loop = true;
        IsRuning = true;
        // forwardWay is not reset. It starts out false, so a fresh bounce from frame 0 first takes
        // the turn-forward branch.
        BounceLoop = bounce;
        CurrentFameIndex = fromFrame;
        showCurrentFrame();
    }
    /// <summary>
    /// 继续播放
    /// </summary>
    public void ResumeAnimation()
    {
        IsRuning = true;
    }
    /// <summary>
    /// 停止播放
    /// </summary>
    public void StopAnimation()
    {
        IsRuning = false;
        // Resets the index to 0 without redrawing, so the image keeps the last frame it showed.
        CurrentFameIndex = 0;
        Loop = false;
        BounceLoop = false;
    }
    /// <summary>
    /// 暂停播放
    /// </summary>
    public void PauseAnimation()
    {
        IsRuning = false;
    }
    /// <summary>
    /// 帧回调
    /// </summary>
    private Dictionary<int, System.Action> keyCallBacks = new Dictionary<int, System.Action>();
    /// <summary>
    /// 添加某一帧的回调
    /// </summary>
    public void AddFrameCallBack(int frame, System.Action callback)
    {
        // Callbacks registered for the same frame are chained together; none can be removed.
        if (keyCallBacks.ContainsKey(frame))
        {
            keyCallBacks[frame] += callback;
        }
        else
        {
            keyCallBacks.Add(frame, callback);
        }
    }

    void FixedUpdate()
    {
        // Runs once per fixed step, so at most one frame advances per step and the fixed-step rate
        // caps the playback speed.
        if (IsRuning)
        {
            tryShowNextFrame();
        }
    }

    /// <summary>
    /// 播放下一帧（取决去帧率）
    /// </summary>
    void tryShowNextFrame()
    {
        // DateTime.Now follows wall-clock time and ignores Time.timeScale. For example, FrameRate
        // 12 gives about 83.3 ms per frame. lastFrameTime starts at DateTime's default value, so
        // the first check after starting passes at once.
        if (DateTime.Now.Subtract(lastFrameTime).TotalMilliseconds >= 1000.0f / FrameRate)
        {
            lastFrameTime = DateTime.Now;

            if (!Loop)
            {
                CurrentFameIndex++;
                // Playback then stops with the last frame still displayed and CurrentFameIndex
                // equal to FrameCount.
                if (CurrentFameIndex >= FrameCount)
                {
                    IsRuning = false;
                    return;
                }
                showCurrentFrame();
            }
            else
            {
                if (!BounceLoop)
                {
                    CurrentFameIndex++;
                    if (CurrentFameIndex >= FrameCount)
                    {
                        CurrentFameIndex = 0;
                    }
                }
                else
                {
                    if (forwardWay)
                    {
                        // With 4 frames the order runs 0,1,2,3,2,1,0,1,…, so the end frames show
                        // once per pass.
                        if (CurrentFameIndex == FrameCount - 1)
                        {
                            forwardWay = false;
                            CurrentFameIndex -= 1;
                        }
                        else
                        {
                            CurrentFameIndex++;
                        }
                    }
                    else
                    {
                        if (CurrentFameIndex == 0)
                        {
                            forwardWay = true;
                            CurrentFameIndex =CurrentFameIndex+ 1;
                        }
                        else
                        {
                            CurrentFameIndex--;
                        }
                    }
                }
                showCurrentFrame();

            }

        }

    }

    /// <summary>
    /// 显示当前帧
    /// </summary>
    void showCurrentFrame()
    {
        // An index outside the active array leaves the current sprite unchanged, but callbacks for
        // that index still run.
        if (frameSprites != null && frameSprites.Length > CurrentFameIndex)
        {
            this.sprite = frameSprites[CurrentFameIndex];
        }
        else if (frameNames != null && frameNames.Length > CurrentFameIndex)
        {
            // Both delegates are public; when both are set, SetImgeFunc wins.
            if (SetImgeFunc != null)
            {
                SetImgeFunc(this, frameAtlas, frameNames[CurrentFameIndex]);
            }
            else if (SpriteGetter != null)
            {
                this.sprite = SpriteGetter(frameAtlas, frameNames[CurrentFameIndex]);
            }
        }
        if (keyCallBacks.ContainsKey(CurrentFameIndex))
        {
            if (keyCallBacks[CurrentFameIndex] != null)
            {
                // Runs each time this frame is shown, so in a loop the callbacks repeat every
                // cycle.
                keyCallBacks[CurrentFameIndex]();
            }
        }
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        frameSprites = null;
        IsRuning = false;
        Loop = false;
        BounceLoop = false;
        CurrentFameIndex = -1;
        keyCallBacks.Clear();
    }
}
