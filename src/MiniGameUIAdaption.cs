/*
 * Repositions the HUD elements for the device named in GlobalData.version. iphone4 returns early,
 * and any unrecognised version matches no branch, so both keep the scene's authored layout. The
 * coordinates match PlayBallUIAdaption, which also rescales its help page.
 */
using System;
using UnityEngine;

[Serializable]
public class MiniGameUIAdaption : MonoBehaviour
{
    public Transform pauseBtn;
    public Transform helpBtn;
    public Transform timeCount;
    public Transform totalScoreTxt;
    public Transform levelTxt;
    public Transform changeGunBtn;

    public virtual void Start()
    {
        var version = GlobalData.version;
        if (version == "ipad")
        {
            // helpBtn and changeGunBtn sit at z -5 and the rest at z 0. In every layout timeCount
            // keeps y 5.3 and the two text objects keep y 0.
            pauseBtn.localPosition = new UnityEngine.Vector3(-371, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-286, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-373, 5.3f, 0);
            // On ipad both text objects share x -47; in the other layouts levelTxt has a slightly
            // larger x than totalScoreTxt.
            totalScoreTxt.localPosition = new UnityEngine.Vector3(-47, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(-47, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(350, 153, -5);
        }
        else if (version == "iphone4")
        {
            // Ends Start without any assignment, so the scene's positions serve as the iphone4
            // layout.
            return;
        }

        else if (version == "android")
        {
            // In every layout pauseBtn and timeCount differ by at most two units in x, keeping
            // them roughly aligned.
            pauseBtn.localPosition = new UnityEngine.Vector3(-460, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-365, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-462, 5.3f, 0);
            totalScoreTxt.localPosition = new UnityEngine.Vector3(52, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(58, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(450, 153, -5);
        }
        else if (version == "androidPad")
        {//安卓平板
            pauseBtn.localPosition = new UnityEngine.Vector3(-440, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-352, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-440, 5.3f, 0);
            totalScoreTxt.localPosition = new UnityEngine.Vector3(30, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(32, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(427, 153, -5);
        }
        else if (version == "iphone5")
        {
            pauseBtn.localPosition = new UnityEngine.Vector3(-504, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-413, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-502, 5.3f, 0);
            totalScoreTxt.localPosition = new UnityEngine.Vector3(87, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(91, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(485, 153, -5);
        }
    }

    public virtual void Main()
    {
    }
}
