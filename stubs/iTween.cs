// Stand-in for the iTween plug-in. With no frame loop each tween is at its end at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }
    public static void ScaleFrom(GameObject target, Hashtable args) { }
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
    }
}
