/*
 * Applies per-device positions to the HUD from GlobalData.version, using the same coordinates as
 * MiniGameUIAdaption and also stretching TurnHelpPage. An iphone4 version returns before any
 * change, and other unknown strings match no branch, so the scene's own layout stays.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayBallUIAdaption : MonoBehaviour
{
    public Transform pauseBtn;
    public Transform helpBtn;
    public Transform timeCount;
    public Transform totalScoreTxt;
    public Transform levelTxt;
    public Transform changeGunBtn;
    public Transform TurnHelpPage;

    public virtual void Start()
    {
        var version = GlobalData.version;
        if (version == "ipad")
        {
            // helpBtn and changeGunBtn get z -5 while the other elements keep z 0.
            pauseBtn.localPosition = new UnityEngine.Vector3(-371, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-286, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-373, 5.3f, 0);
            totalScoreTxt.localPosition = new UnityEngine.Vector3(-47, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(-47, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(350, 153, -5);
            // On ipad only the help page's x scale changes, shrinking it to 0.9.
            TurnHelpPage.localScale = new UnityEngine.Vector3(0.9f, 1, 1);
        }
        else if (version == "iphone4")
        {
            // Returning here skips every assignment, so TurnHelpPage also keeps its authored
            // scale.
            return;
        }
        else if (version == "android")
        {
            pauseBtn.localPosition = new UnityEngine.Vector3(-460, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-365, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-462, 5.3f, 0);
            totalScoreTxt.localPosition = new UnityEngine.Vector3(52, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(58, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(450, 153, -5);
            // Android and androidPad both widen the help page to 1.1 in x.
            TurnHelpPage.localScale = new UnityEngine.Vector3(1.1f, 1, 1);
        }
        else if (version == "androidPad")
        {//安卓平板
            // androidPad places elements between the ipad and android values; pauseBtn's x of
            // -440, for example, lies between -371 and -460.
            pauseBtn.localPosition = new UnityEngine.Vector3(-440, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-352, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-440, 5.3f, 0);
            totalScoreTxt.localPosition = new UnityEngine.Vector3(30, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(32, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(427, 153, -5);
            TurnHelpPage.localScale = new UnityEngine.Vector3(1.1f, 1, 1);
        }
        else if (version == "iphone5")
        {
            pauseBtn.localPosition = new UnityEngine.Vector3(-504, 260, 0);
            helpBtn.localPosition = new UnityEngine.Vector3(-413, 260, -5);
            timeCount.localPosition = new UnityEngine.Vector3(-502, 5.3f, 0);
            totalScoreTxt.localPosition = new UnityEngine.Vector3(87, 0, 0);
            levelTxt.localPosition = new UnityEngine.Vector3(91, 0, 0);
            changeGunBtn.localPosition = new UnityEngine.Vector3(485, 153, -5);
            // iphone5 is the only layout that also scales the help page's y, to 1.1, alongside an
            // x of 1.2.
            TurnHelpPage.localScale = new UnityEngine.Vector3(1.2f, 1.1f, 1);
        }
    }

    public virtual void Main()
    {
    }
}
