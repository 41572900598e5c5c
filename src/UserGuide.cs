/*
 * Serializable data for one guide step: finger and collider placement vectors, plus an IsPlay flag
 * saved in PlayerPrefsTool under a key built from id, so each id keeps its own flag.
 */
using System;
using UnityEngine;

[Serializable]
public class UserGuide
{
    [HideInInspector]
    private bool isPlay = false;

    public bool IsPlay
    {
        get { return PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.UserGuide+id,false); }
        set{PlayerPrefsTool.SaveData(PlayerPrefsTool.UserGuide+id,value);}
    }
    public int id;
    public string name;
    public Vector3 fingerBGScale;
    public Vector3 fingerBGPos;
    public Vector3 fingerPos;
    public Vector3 fingerStartPos;
    public Vector3 fingerEndPos;
    public Vector3 colliderScale;
    public Vector3 colliderPos;
}
