/*
 * Each CallSceneN method raises OnCallScene with its own number, 1 to 6, telling subscribers which
 * part of the ending the animation has reached; with no subscriber nothing happens.
 */
using System;
using UnityEngine;

/// <summary>
/// Animation events of the ending call these methods by name.
/// </summary>
public class TheEndAnimationEvents : MonoBehaviour
{
    public static event Action<int> OnCallScene;

    public void CallScene1 ()
    {
        if(OnCallScene != null) OnCallScene(1);
    }

    public void CallScene2 ()
    {
        if(OnCallScene != null) OnCallScene(2);
    }

    public void CallScene3 ()
    {
        if(OnCallScene != null) OnCallScene(3);
    }

    public void CallScene4 ()
    {
        if(OnCallScene != null) OnCallScene(4);
    }

    public void CallScene5 ()
    {
        if(OnCallScene != null) OnCallScene(5);
    }

    public void CallScene6 ()
    {
        if(OnCallScene != null) OnCallScene(6);
    }
}
