/*
 * Places the home button for the device type in GlobalData.version; an unrecognised value leaves
 * the button where the scene put it.
 */
using System;
using UnityEngine;

[Serializable]
public class MainUIAdaption : MonoBehaviour
{
    public Transform homeBtn;

    public virtual void Start()
    {
        var version = GlobalData.version;
        if(version == "ipad"){
            homeBtn.localPosition = new UnityEngine.Vector3(-53,45,-0.1f);
        }else if(version == "iphone4"){
            homeBtn.localPosition = new UnityEngine.Vector3(-84,45,-0.1f);
        }else if(version == "android"){
            homeBtn.localPosition = new UnityEngine.Vector3(-130,45,-0.1f);
        }else if(version == "androidPad"){//安卓平板
            homeBtn.localPosition = new UnityEngine.Vector3(-113, 45, -0.1f);
        }else if (version =="iphone5")
        {
            // Only iphone5 raises the button to y 55; the others share y 45, and all use z -0.1.
            homeBtn.localPosition = new UnityEngine.Vector3(-147, 55, -0.1f);
        }
    }

    public virtual void Main()
    {
    }
}
