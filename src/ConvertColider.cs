/*
 * Replaces the collision shape of a spawned model, picked by a string key, with either a prepared
 * collider object held in an inspector field or a box or sphere built in code, then gives every
 * collider in the model one shared physics material. convertCollider tests the key against a chain
 * of separate if blocks; all keys differ, so at most one block runs per call and an unknown key
 * leaves the model unchanged. Most blocks remove the root's collider, instantiate the mapped
 * template, attach it as a child aligned to the model, and finally call addPhyMaterial. The
 * material pass comes after the new colliders exist so that they receive sceneMaterial too.
 */
using UnityEngine;

public class ConvertColider : MonoBehaviour {
	
	/// <summary>
	/// Template objects that are copied under a matching model; each field serves one key, except
	/// cf_gtb_collider, which serves two. A field left unassigned makes Instantiate throw when its
	/// key arrives.
	/// </summary>
	public GameObject car_a_collider;
	public GameObject car_b_collider;
	public GameObject cf_dsb_collider;
	public GameObject cf_dsbb_collider;
	public GameObject cf_gtf_collider;
	public GameObject cf_sntt_collider;
	public GameObject cf_jzxb_collider;
	public GameObject cf_gtb_collider;
	public GameObject cf_sjtb_collider;
	public GameObject cf_sjtc_collider;
	public GameObject cf_yta_collider;
	public GameObject cf_ytb_collider;
	
	/// <summary>
	/// gt_f_collider is separate from cf_gtf_collider: the keys "gt-f" and "cf-gtf" each have their
	/// own template.
	/// </summary>
	public GameObject gt_f_collider;
	public GameObject hb_a_collider;
	public GameObject jzx_a_collider;
	public GameObject tt_h_collider;
	
	public GameObject lt_a_collider;
	public GameObject lt_b_collider;
	
	//闯关w
	public GameObject w_b_collider;
	public GameObject w_c_collider;
	public GameObject w_e_collider;
	public GameObject w_d_collider;
	public GameObject w_i_collider;
	public GameObject tb_a_collider;
	public GameObject tb_b_collider;
	public GameObject tb_c_collider;
	public GameObject tb_d_collider;
	public GameObject tb_g_collider;
	
	
	//闯关场景中的物体
	public GameObject sn_c_collider;
	public GameObject yt_a_collider;
	public GameObject yt_b_collider;
	public GameObject sn_a_collider;
	public GameObject xz_c_collider;

	public GameObject ds_a_collider;
	public GameObject xz_a_collider;
	
	//闯关物体共对的物理材质Scene
	public PhysicMaterial sceneMaterial;
	
	
	//给对象添加物理材质
	public void addPhyMaterial(GameObject prefab) {
		
		// GetComponentsInChildren includes the root's own Transform and, with the default
		// argument, skips inactive children, so colliders on inactive nodes keep their old
		// material.
		Transform[] all = prefab.GetComponentsInChildren<Transform>();
		foreach (Transform item in all) {
			// GetComponents rather than GetComponent, so that a node carrying several colliders,
			// for example the root plus a template copy, has every one of them updated.
			foreach (Collider collider in item.GetComponents<Collider>()) {
				collider.sharedMaterial = sceneMaterial;
			}
		}
		
	}
	
	//转换模型的碰撞器
	public void convertCollider(string name, GameObject prefab) {
		// Keys are compared exactly and case-sensitively; "Car-a" matches nothing. A null name
		// throws here before any block runs.
		if(name.Equals("car-a")) {
			// GetComponent returns only the first Collider on the root, so a model with several
			// root colliders keeps the rest. DestroyImmediate removes it at once, before the
			// template copy and the material pass, instead of at the end of the frame.
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(car_a_collider) as GameObject;
			// Assigning transform.parent keeps the copy's world pose, so the next two lines snap
			// it onto the model. Setting localScale to 1 after parenting makes the copy inherit
			// the model's scale: a model scaled 2 yields a collider twice the template's size in
			// world space.
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			// Walks the whole model, so the root and the newly attached template copy both receive
			// sceneMaterial.
			addPhyMaterial(prefab);
		}
		if(name.Equals("car-b")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(car_b_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		
		if(name.Equals("xz-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(xz_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("ds-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(ds_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		
		if(name.Equals("xz-c")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(xz_c_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("sn-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(sn_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("sn-c")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(sn_c_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("yt-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(yt_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("yt-b")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(yt_b_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		
		

		if(name.Equals("cf-yta")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(cf_yta_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("cf-ytb")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(cf_ytb_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
	
		//闯关5个物体
		if(name.Equals("tb-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(tb_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("tb-b")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(tb_b_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("tb-c")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(tb_c_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("tb-d")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(tb_d_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("tb-g")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(tb_g_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("lt-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(lt_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		
		//闯关小物体excel文件改名w
		if(name.Equals("w-b")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(w_b_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("w-c")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(w_c_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("w-e")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(w_e_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("w-i")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(w_i_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}

		if(name.Equals("w-d")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(w_d_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}

		if(name.Equals("lt-b")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(lt_b_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		
		if(name.Equals("cf-dsb")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(cf_dsb_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		// Two keys share one template, so "gt-b" models get the same collision shape as "cf-gtb".
		if(name.Equals("cf-gtb") || name.Equals("gt-b")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(cf_gtb_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("cf-dsbb")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(cf_dsbb_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("cf-gtf")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(cf_gtf_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("gt-f")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(gt_f_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("jzx-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(jzx_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("tt-h")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(tt_h_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}

		if(name.Equals("hb-a")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(hb_a_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}

		//cf-jzx
		if(name.Equals("cf-jzx")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			// The box is added only after the old collider has been destroyed, so the root ends up
			// with this box and no leftover shape.
			BoxCollider boxCollider = prefab.AddComponent<BoxCollider>();
			boxCollider.center = new Vector3(0, 0, -25.7f);
			boxCollider.size = new Vector3(6.4f, 14.2f, 6f);
			addPhyMaterial(prefab);
		}
		
		if(name.Equals("cf-jzxb")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			GameObject temp = Instantiate(cf_jzxb_collider) as GameObject;
			temp.transform.parent = prefab.transform;
			temp.transform.position = prefab.transform.position;
			temp.transform.rotation = prefab.transform.rotation;
			temp.transform.localScale = new Vector3(1,1,1);
			addPhyMaterial(prefab);
		}
		
		
		//cf-sjta
		if(name.Equals("cf-sjta")) {
			DestroyImmediate(prefab.GetComponent<Collider>());
			BoxCollider boxCollider = prefab.AddComponent<BoxCollider>();
			boxCollider.center = new Vector3(0, 0, -0.4f);
			boxCollider.size = new Vector3(2.85f, 3.38f, 0.22f);
			addPhyMaterial(prefab);
		}
		
		//cf-sjtb
		if(name.Equals("cf-sjtb")) {
			// GetComponentInChildren<Transform>() returns the root's own Transform, and
			// enumerating a Transform visits only its direct children, so deeper descendants named
			// "sjt-b" are not converted. Each new copy is parented to the child, not to the root,
			// so the root's child list stays the same while it is being enumerated.
			foreach (Transform item in prefab.GetComponentInChildren<Transform>()) {
				
				if (item.name.Contains("sjt-b")) {
					DestroyImmediate(item.gameObject.GetComponent<Collider>());
					// Each matching child gets both a box (center z -1.17, depth 0.3, so z from
					// -1.32 to -1.02) and a template copy as its own child.
					BoxCollider boxCollider = item.gameObject.AddComponent<BoxCollider>();
					boxCollider.center = new Vector3(0, 0, -1.17f);
					boxCollider.size = new Vector3(2.247f, 3.9f, 0.3f);
					GameObject temp = Instantiate(cf_sjtb_collider) as GameObject;
					temp.transform.parent = item;
					temp.transform.position = item.position;
					temp.transform.rotation = item.rotation;
					temp.transform.localScale = new Vector3(1,1,1);
					// Runs once for each matching child and walks the whole model each time, so
					// with two matches the material is applied to the full hierarchy twice.
					addPhyMaterial(prefab);
				}
				
			}
		}

		
		
		//cf-sntt
		if(name.Equals("cf-sntt")) {
			foreach (Transform item in prefab.GetComponentInChildren<Transform>()) {
				
				// Children whose names contain "cf-ttd" only swap their collider for the template
				// copy; no box is added.
				if (item.name.Contains("cf-ttd")) {
					DestroyImmediate(item.gameObject.GetComponent<Collider>());
					GameObject temp = Instantiate(cf_sntt_collider) as GameObject;
					temp.transform.parent = item;
					temp.transform.position = item.position;
					temp.transform.rotation = item.rotation;
					temp.transform.localScale = new Vector3(1,1,1);
					addPhyMaterial(prefab);
				}
				
			}
		}


		//cf-sjtc
		if(name.Equals("cf-sjtc")) {
			foreach (Transform item in prefab.GetComponentInChildren<Transform>()) {
				
				// Uses the same "sjt-b" name test as the cf-sjtb block but a deeper box, center z
				// -1.25 and depth 0.5, so z from -1.5 to -1.0, and a different template.
				if (item.name.Contains("sjt-b")) {
					DestroyImmediate(item.gameObject.GetComponent<Collider>());
					BoxCollider boxCollider = item.gameObject.AddComponent<BoxCollider>();
					boxCollider.center = new Vector3(0, 0, -1.25f);
					boxCollider.size = new Vector3(2.247f, 3.9f, 0.5f);
					GameObject temp = Instantiate(cf_sjtc_collider) as GameObject;
					temp.transform.parent = item;
					temp.transform.position = item.position;
					temp.transform.rotation = item.rotation;
					temp.transform.localScale = new Vector3(1,1,1);
					addPhyMaterial(prefab);
				}

			}
		}


		//cf-gtaa
		if(name.Equals("cf-gtaa") || name.Equals("cf-gtab") || name.Equals("gt-a")) {
			// Three keys share a sphere. Its center and radius are not set here, so they keep
			// whatever values the new component starts with.
			DestroyImmediate(prefab.GetComponent<Collider>());
			prefab.AddComponent<SphereCollider>();
			addPhyMaterial(prefab);
		}

	
		
		
	}
	
					
}
