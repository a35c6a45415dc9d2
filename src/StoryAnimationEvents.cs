/*
 * Turns calls to its public methods into a static event carrying a number: 1 to 7 for scenes, and
 * 8 for dismissing scene 7. Listeners such as the story panel controller choose what to do per
 * number. The last method asks the IntroManager singleton to load the first level.
 */
using System;
using UnityEngine;

public class StoryAnimationEvents : MonoBehaviour
{
    /// <summary>
    /// Static, so subscribers hear every instance and must unsubscribe themselves.
    /// </summary>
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
    
    public void CallScene7 ()
    {
        if (OnCallScene != null) OnCallScene(7);
    }
    
    /// <summary>
    /// Raises 8, which StoryBlackPanelController takes as the cue to fade back in.
    /// </summary>
    public void DismissBackScene7 ()
    {
        if (OnCallScene != null) OnCallScene(8);
    }
    
    public void CallFirstLevel()
    {
        UnitySingleton<IntroManager>.Instance.LoadFirstLevel();
    }
}
