/*
 * Static helpers for gameplay: reward and target values looked up from GameData.bigMapIndex and
 * smallMapIndex, a level index from a big/small pair, built or sampled animation curves, joint and
 * physics material settings, a ground raycast, velocity clamping, layer setting and a bit mask.
 * None of them keeps state of its own. The lookup methods read GameData's static indices when
 * called, so chooseBigMap and chooseSmallMap must have set them first.
 */
using UnityEngine;
using System.Collections.Generic;

public class Func :MonoBehaviour
{
    public static int compareMap(int a, int b)
    {
        return 3;
    }

    /// <summary>
    /// Small indices fall into bands of three: 0-2, 3-5, 6-8, 9-11, and 12 and up. Each big map
    /// scales the first map's amounts 50, 60, 80, 110 and 150 by (big + 1) squared, so big 2, small
    /// 7 gives 9 * 80 = 720. Negative small indices land in the first band, and any big other than
    /// 0, 1 or 2 uses the 16-times table.
    /// </summary>
    public static int getCoinCount()
    {
        if (GameData.bigMapIndex == 0)
        {
            // On the first big map, small 15 is paid like the first band (50) rather than the last
            // (150).
            if (GameData.smallMapIndex <= 2 || GameData.smallMapIndex ==15)
            {
                return 50;
            }else if (GameData.smallMapIndex <= 5)
            {
                return 60;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 80;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 110;
            }
            else
            {
                return 150;
            }
        }
        else if (GameData.bigMapIndex == 1)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 200;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 240;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 320;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 440;
            }
            else
            {
                return 600;
            }
        }
        else if (GameData.bigMapIndex == 2)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 450;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 540;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 720;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 990;
            }
            else
            {
                return 1350;
            }
        }
        else
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 800;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 960;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 1280;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 1760;
            }
            else
            {
                return 2400;
            }
        }
    }


    /// <summary>
    /// Uses the same bands and (big + 1) squared scaling as getCoinCount, on base values 80, 96,
    /// 128, 176 and 240, which are 1.6 times the coin base. For example, big 3, small 10 gives 16 *
    /// 176 = 2816. Here, small 15 on the first big map falls in the last band, 240.
    /// </summary>
    public static int getCompleteLevel()
    {
        if (GameData.bigMapIndex == 0)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 80;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 96;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 128;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 176;
            }
            else
            {
                return 240;
            }
        }
        else if (GameData.bigMapIndex == 1)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 320;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 384;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 512;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 704;
            }
            else
            {
                return 960;
            }
        }
        else if (GameData.bigMapIndex == 2)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 720;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 864;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 1152;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 1584;
            }
            else
            {
                return 2160;
            }
           
        }
        else
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 1280;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 1536;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 2048;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 2816;
            }
            else
            {
                return 3840;
            }
            
        }
    }


    /// <summary>
    /// Same as the four-argument form with a hold of 0.1 at the peak.
    /// </summary>
    public static AnimationCurve getCurve(float time,float start,float end)
    {
        return getCurve(time, start, end, 0.1f);
    }

    /// <summary>
    /// Builds a there-and-back curve: start at 0, end at time, end held until time + stay, and back
    /// to start at time * 2 + stay. Example: time 1, start 0, end 2 and stay 0.1 give keys (0,0),
    /// (1,2), (1.1,2) and (2.1,0).
    /// </summary>
    public static AnimationCurve getCurve(float time, float start, float end,float stay)
    {
        AnimationCurve ac = new AnimationCurve();
        ac.AddKey(0, start);
        ac.AddKey(time, end);
        ac.AddKey(time + stay, end);
        ac.AddKey(time * 2 + stay, start);
        return ac;
    }

    /// <summary>
    /// Uses the same bands and scaling with base values 60, 72, 96, 132 and 180, which are 1.2
    /// times the coin base. For example, big 1, small 4 gives 4 * 72 = 288.
    /// </summary>
    public static int getDieCoin()
    {
        if (GameData.bigMapIndex == 0)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 60;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 72;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 96;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 132;
            }
            else
            {
                return 180;
            }
        }
        else if (GameData.bigMapIndex == 1)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 240;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 288;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 384;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 528;
            }
            else
            {
                return 720;
            }
        }
        else if (GameData.bigMapIndex == 2)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 540;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 648;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 864;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 1188;
            }
            else
            {
                return 1620;
            }

        }
        else
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 960;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 1152;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 1536;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 2112;
            }
            else
            {
                return 2880;
            }
            
        }
    }

    /// <summary>
    /// A two-key curve from start at time 0 to end at time, with no return leg.
    /// </summary>
    public static AnimationCurve getDirCurve(float time, float start, float end)
    {
        AnimationCurve ac = new AnimationCurve();
        ac.AddKey(0, start);
        ac.AddKey(time, end);
        return ac;
    }


    /// <summary>
    /// Finds the descendant named Bip01 and returns it with every transform beneath it, the bone
    /// itself first. If several transforms match, the last in search order wins. The object must
    /// contain that bone: with none, bone stays null and the second lookup throws.
    /// GetComponentsInChildren skips inactive objects by default, so those are neither searched nor
    /// returned.
    /// </summary>
    public static List<Transform> getJoint(GameObject obj)
    {
        GameObject bone = null;
        Transform[] trans = obj.GetComponentsInChildren<Transform>();
        List<Transform> list = new List<Transform>();
        foreach(Transform one in trans)
        {
            if (one.name.Equals("Bip01"))
            {
                bone = one.gameObject;
            }
        }
        Transform[] boneTrans = bone.GetComponentsInChildren<Transform>();
        foreach (Transform one in boneTrans)
        {
            list.Add(one);
        }

        return list;
    }

    /// <summary>
    /// A symmetric limit from -20 to 20; all other fields keep the struct defaults.
    /// </summary>
    public static JointLimits getLimitJoint()
    {
        JointLimits jl = new JointLimits();
        jl.min = -20;
        jl.max = 20;
        return jl;
    }

	/// <summary>
	/// Any small below 15 returns at once with a base for its big map plus small: 100 for big 0,
	/// 300 for big 1, 400 for big 2 and 500 for any other big. For example, big 1, small 7 gives
	/// 307.
	/// </summary>
	public static int getMapIndex(int big,int small)
	{
        if (big == 0)
        {
            if(small<15)
            {
                return 100 + small;
            }
            if (small == 0
                || small == 3
                || small == 9)
            {
                return 0;
            }else if (small == 1
                || small == 4
                || small == 6
                || small == 10
                || small == 12)
            {
                return 1;
            }
            else if (small == 5
                || small == 11
                || small == 15)
            {
                return 0;
            }
            else
            {
                return 2;
            }
        }
        else if (big == 1)
        {
            if (small < 15)
            {
                return 300 + small;
            }
            if (small == 0
                || small == 3
                || small == 4
                || small == 6
                || small == 11)
            {
                return 3;
            }
            else if (small == 1
                || small == 7
                || small == 8
                || small == 10
                || small == 13)
            {
                return 4;
            }
            else
            {
                return 5;
            }
        }
        else if (big == 2)
        {
            if (small < 15)
            {
                return 400 + small;
            }
            if (small == 0
                || small == 2
                || small == 6
                || small == 10
                || small == 12)
            {
                return 6;
            }
            else if (small == 3
                || small == 8
                || small == 9
                || small == 11
                || small == 13)
            {
                return 7;
            }
            else
            {
                return 8;
            }
        }
        else
        {
            if (small < 15)
            {
                return 500 + small;
            }
            if (small == 0
                || small == 2
                || small == 6
                || small == 9
                || small == 11)
            {
                return 9;
            }
            else if (small == 1
                || small == 4
                || small == 7
                || small == 10
                || small == 13)
            {
                return 10;
            }
            else
            {
                return 11;
            }
        }
	}

    /// <summary>
    /// Casts 100 units straight down from 5 above the point, against layer 0 only (mask 1 &lt;&lt;
    /// 0), so it finds surfaces from 5 above to 95 below. With no hit, the input point comes back
    /// unchanged.
    /// </summary>
    public static Vector3 getRaycastPoint(Vector3 up)
    {
        RaycastHit ph;
        Vector3 v = up;
        
        if(Physics.Raycast(up + new Vector3(0, 5, 0), Vector3.down, out ph, 100f, 1 << 0))
        {
            v = ph.point;
            
        }
        return v;
    }



	/// <summary>
	/// Fills sin and cos from a fixed table for the whole-degree angles listed in the cases. Any
	/// other angle leaves both refs as the caller passed them.
	/// </summary>
	public static void getSinCos(ref float sin,ref float cos,int angle)
	{
		switch(angle)
		{
		case 0:
			sin = 0;
			cos = 1;
			break;
        case 2:
            sin = 0.03489f;
            cos = 0.99939f;
            break;
        case 5:
            sin = 0.08715f;
            cos = 0.9961f;
            break;
        case 6:
            sin = 0.1045f;
            cos = 0.99452f;
            break;
        case 10:
            sin = 0.1736f;
            cos = 0.9848f;
            break;
		case 15:
			sin = 0.2588f;
			cos = 0.9659f;
			break;
		case 40:
			sin = 0.6427f;
			cos = 0.766f;
			break;
        case 70:
            sin = 0.9396f;
            cos = 0.342f;
            break;
		case 90:
			sin = 1;
			cos = 0;
			break;
		case 135:
			sin = 0.7071f;
			cos = -0.7071f;
			break;
		case 180:
			sin = 0;
			cos = -1;
			break;
		case 225:
			sin = -0.7071f;
			cos = -0.7071f;
			break;
		case 270:
			sin = -1;
			cos = 0;
			break;
        case 335:
            sin = -0.42261f;
            cos = 0.9063f;
            break;
		}
	}

    /// <summary>
    /// Spring 100 with damper 1; targetPosition keeps the struct default of 0.
    /// </summary>
    public static JointSpring getSpringJoint()
    {
        JointSpring js = new JointSpring();

        js.spring = 100;
        js.damper = 1;

        return js;
    }

    /// <summary>
    /// Uses the same bands and scaling with base values 150, 180, 240, 330 and 450, which are three
    /// times the coin base. For example, big 3, small 13 gives 16 * 450 = 7200.
    /// </summary>
    public static int getStarCoin()
    {
        if (GameData.bigMapIndex == 0)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 150;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 180;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 240;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 330;
            }
            else
            {
                return 450;
            }
        }
        else if (GameData.bigMapIndex == 1)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 600;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 720;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 960;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 1320;
            }
            else
            {
                return 1800;
            }
        }
        else if (GameData.bigMapIndex == 2)
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 1350;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 1620;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 2160;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 2970;
            }
            else
            {
                return 4050;
            }

        }
        else
        {
            if (GameData.smallMapIndex <= 2)
            {
                return 2400;
            }
            else if (GameData.smallMapIndex <= 5)
            {
                return 2880;
            }
            else if (GameData.smallMapIndex <= 8)
            {
                return 3840;
            }
            else if (GameData.smallMapIndex <= 11)
            {
                return 5280;
            }
            else
            {
                return 7200;
            }

        }
    }


    /// <summary>
    /// Caps y and z at a magnitude of 15 while keeping their sign (f / v.z is +1 or -1), then
    /// floors z at -5; x passes through. Example: (2, 30, -12) becomes (2, 15, -5), because y is
    /// capped and z, though within 15, is below -5.
    /// </summary>
    public static Vector3 limitVel(Vector3 vel)
    {
        Vector3 v = vel;
        float velRange = 15;
        if (Mathf.Abs(v.z) > velRange)
        {
            float f = Mathf.Abs(v.z);
            v = new Vector3(v.x, v.y, f / v.z * velRange);
        }
        if (Mathf.Abs(v.y) > velRange)
        {
            float f = Mathf.Abs(v.y);
            v = new Vector3(v.x, f / v.y * velRange, v.z);
        }
        // The floor runs last, so afterwards z always lies between -5 and 15.
        if (v.z < -velRange / 3)
        {
            v = new Vector3(v.x, v.y, -velRange / 3f);
        }
        return v;
    }

    /// <summary>
    /// Samples the curve at 240 even steps of 1/240 over curve time 0 to 1, the last at 239/240. A
    /// key at exactly 1 or later is never read.
    /// </summary>
    public static float[] parseCurve(AnimationCurve curve)
    {
        float[] floats = new float[240];
        for (int i = 0; i < 240; i++)
        {
            floats[i] = curve.Evaluate(1f / 240f * i);
        }
        return floats;
    }

    /// <summary>
    /// Uses the invariant culture, so a dot is the decimal separator whatever the device locale.
    /// Malformed or null input makes float.Parse throw.
    /// </summary>
    public static float parseStr(string s)
    {
        return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Loads an asset by path from a Resources folder. A missing asset, or one that is not a
    /// GameObject, yields null through the as cast.
    /// </summary>
    public static GameObject resourceLoad(string s)
    {
        return Resources.Load(s) as GameObject;
    }

    /// <summary>
    /// Sets the named layer on the object and its active descendants. The default
    /// GetComponentsInChildren skips inactive children, so they keep their layer.
    /// </summary>
    public static void setLayer(GameObject obj,string sign)
    {
        Transform[] trans = obj.GetComponentsInChildren<Transform>();
        foreach (Transform one in trans)
        {
            one.gameObject.layer = LayerMask.NameToLayer(sign);
        }
    }

    /// <summary>
    /// Copies bounce and friction onto the material, using the one friction value for both static
    /// and dynamic friction and zeroing the secondary friction values. Combine codes map 0 to
    /// Maximum, 1 to Minimum and any other value to Average.
    /// </summary>
    public static void setPhyMaterial(PhysicMaterial phyMaterial, PhyMaterial phyMaterialData)
    {
        phyMaterial.bounciness = phyMaterialData.bounce;
        phyMaterial.dynamicFriction = phyMaterialData.friction;
        phyMaterial.dynamicFriction2 = 0;
        phyMaterial.staticFriction = phyMaterialData.friction;
        phyMaterial.staticFriction2 = 0;

        if (phyMaterialData.bounce_combine == 0)
        {
            phyMaterial.bounceCombine = PhysicMaterialCombine.Maximum;
        }
        else if (phyMaterialData.bounce_combine == 1)
        {
            phyMaterial.bounceCombine = PhysicMaterialCombine.Minimum;
        }
        else
        {
            phyMaterial.bounceCombine = PhysicMaterialCombine.Average;
        }

        if (phyMaterialData.friction_combine == 0)
        {
            phyMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
        }
        else if (phyMaterialData.friction_combine == 1)
        {
            phyMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
        }
        else
        {
            phyMaterial.frictionCombine = PhysicMaterialCombine.Average;
        }
    }

    /// <summary>
    /// A plain holder for the values setPhyMaterial reads, with each combine mode coded as 0, 1 or
    /// any other int.
    /// </summary>
    public class PhyMaterial
    {
        public float bounce;
        public float friction;
        public int bounce_combine;
        public int friction_combine;

        public PhyMaterial(float bounce, float friction, int bounce_combine, int friction_combine)
        {
            this.bounce = bounce;
            this.friction = friction;
            this.bounce_combine = bounce_combine;
            this.friction_combine = friction_combine;
        }
    }


    /// <summary>
    /// Sets bits 0 through index - 1, so index 3 gives binary 111 = 7. A zero or negative index
    /// gives 0. Because i % 32 wraps the shift, an index of 32 or more sets all bits and returns
    /// -1.
    /// </summary>
    public static int lowBitsMask(int index)
    {
        int k = 0;
        for (int i = 0; i < index; i++)
        {
            k = k | (1 << (i % 32));
        }
        return k;
    }
}
