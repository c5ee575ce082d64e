/*
 * Only stores a public camera reference and runs no logic of its own.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class Board : MonoBehaviour
{

    public Camera cameraToLookAt;

    public virtual void Main()
    {
    }
}
