// A small working replacement for the iTween plug-in: Hash and PunchScale only.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 origin;
    private Vector3 amount;
    private float time;
    private float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int k = 0; k < args.Length; k += 2)
        {
            table[args[k]] = args[k + 1];
        }
        return table;
    }

    /// <summary>
    /// Shakes the target's scale by x and y over time seconds, and leaves it at its old scale.
    /// </summary>
    public static void PunchScale(GameObject target, Hashtable args)
    {
        iTween punch = target.GetComponent<iTween>();
        if (punch == null || punch.elapsed >= punch.time)
        {
            punch ??= target.AddComponent<iTween>();
            punch.origin = target.transform.localScale;
        }
        punch.amount = new Vector3((float)args["x"], (float)args["y"], 0);
        punch.time = (float)args["time"];
        punch.elapsed = 0;
    }

    void Update()
    {
        if (elapsed >= time)
        {
            return;
        }
        elapsed += Time.smoothDeltaTime;
        float p = Math.Min(elapsed / time, 1);
        float shake = MathF.Sin(p * 4 * MathF.PI) * (1 - p);
        transform.localScale = new Vector3(origin.x + amount.x * shake, origin.y + amount.y * shake, origin.z);
    }
}
