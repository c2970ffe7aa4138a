// Stand-in for the 2D Toolkit plug-in (tk2d): sprite animation clips of blank frames, the animator
// that plays them, and the button that sends a message to its target when tapped.
using System;
using UnityEngine;

/// <summary>A clip of blank frames: its length is frameCount / fps seconds.</summary>
public class tk2dSpriteAnimationClip
{
    public string name;
    public int frameCount;
    public float fps;

    public tk2dSpriteAnimationClip(string name, int frameCount, float fps)
    {
        this.name = name;
        this.frameCount = frameCount;
        this.fps = fps;
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    tk2dSpriteAnimationClip playing;
    float time;

    public tk2dSpriteAnimationClip defaultClip;

    /// <summary>Called once when a clip plays to its end.</summary>
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

    public bool Paused { get; private set; }

    /// <summary>True while that clip plays, paused or not.</summary>
    public bool IsPlaying(string name) => playing != null && playing.name == name;

    /// <summary>Plays the default clip from its start.</summary>
    public void Play()
    {
        playing = defaultClip;
        time = 0f;
        Paused = false;
    }

    public void Pause() => Paused = true;
    public void Resume() => Paused = false;

    /// <summary>Stops without calling AnimationCompleted.</summary>
    public void Stop()
    {
        playing = null;
        Paused = false;
    }

    void Update()
    {
        if (playing == null || Paused) return;
        time += Time.deltaTime;
        if (time < playing.frameCount / playing.fps) return;
        tk2dSpriteAnimationClip clip = playing;
        playing = null;
        AnimationCompleted?.Invoke(this, clip);
    }
}

/// <summary>When enabled and tapped, sends messageName (with messageValue where the method takes one) to targetObject.</summary>
[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    public int messageValue;

    void OnMouseUp()
    {
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, 100f) && hit.transform == transform)
            targetObject.SendMessage(messageName, messageValue);
    }
}
