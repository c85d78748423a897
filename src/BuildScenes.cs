/*
 * Builds a level at run time from resources. It reads a text list of prop placements, instantiates
 * the terrain prefab, turns named marker objects into gameplay triggers and behaviours, and shifts
 * the whole scene so the start marker sits at the world origin. sceneBuildInit drives the build:
 * it loads physics materials and particles, then fills two roots, one for props whose names lack
 * "cf" plus the terrain and one for "cf" props and markers. It parents both roots under a shared
 * scene parent and hands the start, checkpoint, coin and end transforms to the game controller.
 * GameData.isRestartScene selects how much is rebuilt or kept, and reset, over, hideSth and result
 * act on the built scene between and after runs. Most lookups key on object names, so the marker
 * and prefab names in the assets act as a contract with this code.
 */
using UnityEngine;

public class BuildScenes : MonoBehaviour
{
    /// <summary>
    /// Set by sceneBuildInit to "motor" + big map index + "_" + small map index, for example
    /// "motor2_4". The same string names the level text asset, the terrain prefab and both root
    /// objects.
    /// </summary>
    private string buildSceneName;
    public GameObject coin;
    public GameObject snow;
    /// <summary>
    /// Created in loadParticle only for big map 3 on a screen that is not small, so it stays null
    /// in every other case.
    /// </summary>
    public BaseParticle snowParticle;
    /// <summary>
    /// Wind particle objects handed to each WindSnowTrigger. loadParticle instantiates them
    /// inactive and reset destroys them.
    /// </summary>
    public GameObject forwardDirectionSnowWind;
    public GameObject negativeDirectionSnowWind;
    public GameObject houseSmoke;
    public GameObject yu;
    public BaseParticle yuParticle;
    /// <summary>
    /// Holds props whose names lack "cf", plus the terrain. reset may move its children under the
    /// unCombine root before that root is destroyed.
    /// </summary>
    public GameObject sceneStaticRootCombine;
    /// <summary>
    /// Holds "cf" props and every reparented marker: start, end, coins, checkpoints and triggers.
    /// reset destroys it along with everything under it.
    /// </summary>
    public GameObject sceneRootUnCombine;
    public CT_Game ct_game;
    /// <summary>
    /// Template cloned for most trigger volumes and for the solid blocks placed behind the start
    /// and past the end.
    /// </summary>
    public GameObject baseCubeTrigger;
    public GameObject baseCylintrigger;
    public GameObject basePipeTrigger;
    /// <summary>
    /// checkPoint overwrites this with a child of each checkpoint marker before passing it to the
    /// trigger factory.
    /// </summary>
    public GameObject directive;
    public Material huoyanMaterial;
    /// <summary>
    /// Scene parent holding both roots. coordinateAdjust moves it and reset puts it back at the
    /// origin.
    /// </summary>
    public GameObject parent;
    public GameObject obj;
    /// <summary>
    /// Child named "flare" under the base prefab's "bounds" object. It is hidden during the build
    /// and after reset, and over shows it.
    /// </summary>
    public GameObject boundsFlare;
    public PhysicMaterial sceneNormalPhysicsMaterial;
    public PhysicMaterial sceneMaxPhysicsMaterial;
    public PhysicMaterial sceneMinPhysicsMaterial;
    /// <summary>
    /// Loaded from the "MotorFork" resource, not from a scene-prefixed name like the other three.
    /// </summary>
    public PhysicMaterial sceneNoPhysicsMaterial;
    public GameObject terrain;
    /// <summary>
    /// Set to the marker named exactly "dimian". applyGroundLightmaps reads it, so that marker must
    /// have been processed before lightmaps are applied.
    /// </summary>
    public GameObject ground;
    public bool needBuildLevel;
    public GameObject root2;
    /// <summary>
    /// Filled by extraAddPrefabMessage for "cf-fsab" props and cleared by reset.
    /// </summary>
    public System.Collections.Generic.List<Fan> fanList = new System.Collections.Generic.List<Fan>();
    public System.Collections.Generic.List<GameObject> fanKuangList = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Filled for "sn-a" props. reset calls reset on each entry only when the list was not cleared
    /// earlier in that call.
    /// </summary>
    public System.Collections.Generic.List<Concretepipe> concretePipeList = new System.Collections.Generic.List<Concretepipe>();
    /// <summary>
    /// Objects that hideSth may deactivate. reset reactivates them in restart mode 1 and clears the
    /// list in every mode.
    /// </summary>
    public System.Collections.Generic.List<GameObject> overHideObjList = new System.Collections.Generic.List<GameObject>();

    public struct uvMessage
    {
        public string name;
        public string[] uv;
    }

    /// <summary>
    /// Moves the end marker and every entry of fanKuangList under the static root. It must run
    /// after endTransform has been set, which sceneBuildInit ensures by calling it last.
    /// </summary>
    public void addExtraToStatic()
    {
        this.ct_game.controler.ct_end.endTransform.parent = this.sceneStaticRootCombine.transform;
        for (int i = 0; i < this.fanKuangList.Count; i++)
        {
            this.fanKuangList[i].transform.parent = this.sceneStaticRootCombine.transform;
        }
    }

    /// <summary>
    /// Scans every descendant of a "wind" group for names containing "-windStart", "-windEnd",
    /// "+windStart" or "+windEnd", strips each marker's mesh, and hangs a WindSnowTrigger cube
    /// under it. "-" markers push with force -2 using the negative snow wind; "+" markers push with
    /// 0.5 using the forward one. Only the last start and the last end found are kept, so a group
    /// must hold at least one of each.
    /// </summary>
    public void addWind(Transform parent)
    {
        WindSnowTrigger trigger=null;
        WindSnowTrigger endTrigger=null;
        foreach (Transform transform in parent.GetComponentsInChildren<Transform>())
        {
            if (transform.name.Contains("-windStart"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                GameObject instance = Object.Instantiate(this.baseCubeTrigger) as GameObject;
                instance.name = transform.name + "_trigger";
                instance.transform.parent = transform;
                trigger = instance.AddComponent<WindSnowTrigger>();
                trigger.createTrigger(transform.position);
                trigger.ct_game = this.ct_game;
                trigger.force = -2f;
                trigger.isTriggerStart = true;
                trigger.isNegativeDirectionSnowWind = true;
                trigger.particle = this.negativeDirectionSnowWind;
            }

            if (transform.name.Contains("-windEnd"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                GameObject instance = (GameObject)Object.Instantiate(this.baseCubeTrigger);
                instance.name = transform.name + "_trigger";
                instance.transform.parent = transform;
                endTrigger = instance.AddComponent<WindSnowTrigger>();
                endTrigger.createTrigger(transform.position);
                endTrigger.ct_game = this.ct_game;
                endTrigger.isNegativeDirectionSnowWind = true;
                endTrigger.force = -2f;
                endTrigger.isTriggerStart = false;
                endTrigger.particle = this.negativeDirectionSnowWind;
            }

            if (transform.name.Contains("+windStart"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                GameObject instance = (GameObject)Object.Instantiate(this.baseCubeTrigger);
                instance.name = transform.name + "_trigger";
                instance.transform.parent = transform;
                trigger = instance.AddComponent<WindSnowTrigger>();
                trigger.createTrigger(transform.position);
                trigger.isNegativeDirectionSnowWind = false;
                trigger.ct_game = this.ct_game;
                trigger.force = 0.5f;
                trigger.isTriggerStart = true;
                trigger.particle = this.forwardDirectionSnowWind;
            }

            if (transform.name.Contains("+windEnd"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                GameObject instance = (GameObject)Object.Instantiate(this.baseCubeTrigger);
                instance.name = transform.name + "_trigger";
                instance.transform.parent = transform;
                endTrigger = instance.AddComponent<WindSnowTrigger>();
                endTrigger.createTrigger(transform.position);
                endTrigger.isNegativeDirectionSnowWind = false;
                endTrigger.force = 0.5f;
                endTrigger.ct_game = this.ct_game;
                endTrigger.isTriggerStart = false;
                endTrigger.particle = this.forwardDirectionSnowWind;
            }
        }
        // Links the start and end triggers kept by the scan to each other, so each can reach its
        // partner.
        trigger.windSnowTrigger = endTrigger;
        endTrigger.windSnowTrigger = trigger;
    }

    /// <summary>
    /// Moves the marker under the unCombine root, then asks the checkpoint controller to build a
    /// brake trigger on it from the cube template.
    /// </summary>
    public void brake(Transform tran, GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        this.ct_game.controler.ct_checkPoint.createBrakeTrigger(this.baseCubeTrigger, tran);
    }

    /// <summary>
    /// Splits the level text into entries on Seperator_Dor_Array, dropping empty ones. Each entry
    /// is split again on Seperator_Data_Array into a prefab name (part 0) and its placement data
    /// (part 1), so every entry must yield at least two parts.
    /// </summary>
    private void buildDetailInfo(GameObject combineRoot, GameObject unCombineRoot, string detailStr)
    {
        string[] entries = detailStr.Split(GlobalDefine.Seperator_Dor_Array, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string entry in entries)
        {
            string[] parts = entry.Split(GlobalDefine.Seperator_Data_Array);
            this.bulidDetailInfo(combineRoot, unCombineRoot, parts[0], parts[1]);
        }
    }

    /// <summary>
    /// Loads and instantiates the terrain prefab named after the scene, then mines it for markers
    /// through extraAddRootMessage.
    /// </summary>
    private void buildTerrain(GameObject combineRoot, GameObject root, string terrainName)
    {
        string path = "Assets/Resources/Scene/DecomposeScene/prefabs/scene/";
        // Substring(17) drops the 17 characters of "Assets/Resources/" so the path suits Resources
        // loading; scene "motor1_3" gives "Scene/DecomposeScene/prefabs/scene/motor1_3".
        path = path.Substring(17, path.Length - 17) + terrainName;
        this.terrain = Func.resourceLoad(path).gameObject;
        this.terrain = Object.Instantiate(this.terrain) as GameObject;
        this.terrain.name = "terrain";
        // Only restart modes 0 and 3 keep the terrain. The base prefab "base_" + map index is
        // attached under it, and the terrain goes under the static root.
        if ((GameData.isRestartScene == 0) || (GameData.isRestartScene == 3))
        {
            path = "Assets/Resources/Scene/DecomposeScene/prefabs/scene/";
            GameObject sceneBase = Object.Instantiate(Func.resourceLoad(path.Substring(17, path.Length - 17) + "base_" + Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex))) as GameObject;
            GameObject bounds = null;
            // Finds the descendant named "bounds", keeping the last match. The base prefab must
            // contain one, because the next loop dereferences it.
            foreach (Transform transform in sceneBase.GetComponentsInChildren<Transform>())
            {
                if (transform.name.Equals("bounds"))
                {
                    bounds = transform.gameObject;
                }
            }
            // GetComponentInChildren<Transform> returns bounds' own transform, and enumerating a
            // Transform yields its direct children, so only direct children named "flare" are
            // checked.
            foreach (Transform child in bounds.GetComponentInChildren<Transform>())
            {
                if (child.name.Equals("flare"))
                {
                    this.boundsFlare = child.gameObject;
                }
            }
            if (this.boundsFlare != null)
            {
                this.boundsFlare.active = false;
            }
            sceneBase.transform.parent = this.terrain.transform;
            this.terrain.transform.parent = combineRoot.transform;
        }
        // Markers found here are reparented under the unCombine root, so they survive when the
        // terrain is destroyed below.
        this.extraAddRootMessage(this.terrain.gameObject, root);
        // In the other restart modes the terrain copy served only as a marker source.
        // DestroyImmediate removes it in this same frame.
        if ((GameData.isRestartScene != 0) && (GameData.isRestartScene != 3))
        {
            Object.DestroyImmediate(this.terrain.gameObject);
        }
    }

    /// <summary>
    /// Instantiates one copy of a prop for each record in detailStr and groups the copies under a
    /// new object named after the prop. Only the part of prefabName before Seperator_Para_Array
    /// picks the resource. The full string becomes each copy's name, so extraAddPrefabMessage can
    /// read collider suffixes and its key from it. In restart mode 1, props whose names lack "cf"
    /// are skipped entirely.
    /// </summary>
    private void bulidDetailInfo(GameObject combineRoot, GameObject unCombineRoot, string prefabName, string detailStr)
    {
        string key = prefabName;
        prefabName = prefabName.Split(GlobalDefine.Seperator_Para_Array)[0];
        string path = "Assets/Resources/Scene/DecomposeScene/prefabs/daoju/daoju/" + prefabName;
        path = path.Substring(17, path.Length - 17);
        bool shouldBuild = true;
        if ((GameData.isRestartScene == 1) && this.checkIsCombine(prefabName))
        {
            shouldBuild = false;
        }
        if (shouldBuild)
        {
            GameObject group = new GameObject(prefabName);
            GameObject template = (GameObject)Resources.Load(path);
            template = (GameObject)Object.Instantiate(template);
            string[] fields = detailStr.Split(GlobalDefine.Seperator_Part_Array, System.StringSplitOptions.RemoveEmptyEntries);
            if (this.checkIsCombine(prefabName))
            {
                group.transform.parent = combineRoot.transform;
            }
            else
            {
                group.transform.parent = unCombineRoot.transform;
            }
            // Record layout: fields 0-2 are position, 3-6 the rotation as quaternion x, y, z, w,
            // and 7-9 the scale. For combined props with a renderer, field 10 is the lightmap
            // index and 11-14 the tiling offset. Example: two 10-field records give index 0, then
            // 10, and the loop ends at 20.
            int stride = 15;
            int index = 0;
            while (index < fields.Length)
            {
                Vector3 position = new Vector3(parse(fields[index]), parse(fields[index + 1]), parse(fields[index + 2]));
                Vector3 scale = new Vector3(parse(fields[index + 7]), parse(fields[index + 8]), parse(fields[index + 9]));
                Quaternion rotation = new Quaternion(parse(fields[index + 3]), parse(fields[index + 4]), parse(fields[index + 5]), parse(fields[index + 6]));
                // The stride drops back to 10 for every record and rises to 15 only for a combined
                // copy with a renderer. The text must therefore match that per prop, or the
                // following fields are read out of place.
                stride = 10;
                // Each copy is cloned from the single template instance made above, at the
                // record's position and rotation.
                GameObject copy = (GameObject)Object.Instantiate(template, position, rotation);
                copy.transform.localScale = scale;
                copy.name = key;
                bool isCombined = this.checkIsCombine(prefabName);
                // A copy takes lightmap data only when it has a renderer and its name lacks "cf".
                if ((copy.renderer != null) && isCombined)
                {
                    if (isCombined)
                    {
                        // The lightmap index in the text is shifted up by one, because slot 1 is
                        // taken by the ground lightmap set in applyGroundLightmaps. Example: a stored value
                        // of 0 becomes lightmapIndex 1.
                        copy.renderer.lightmapIndex = (int)parse(fields[index + 10]) + 1;
                        copy.renderer.lightmapTilingOffset = new Vector4(parse(fields[index + 11]), parse(fields[index + 12]), parse(fields[index + 13]), parse(fields[index + 14]));
                    }
                    stride = 15;
                }
                copy.transform.parent = group.transform;
                this.extraAddPrefabMessage(copy);
                index += stride;
            }
            // The template instance was only a clone source and is removed once every record is
            // placed.
            Object.DestroyImmediate(template);
        }
    }

    /// <summary>
    /// Returns true for names without "cf". Such props go under the combine root and read lightmap
    /// fields; "cf" props go under the unCombine root. Example: "sn-a" gives true, "cf-zd" gives
    /// false.
    /// </summary>
    private bool checkIsCombine(string s)
    {
        return !s.Contains("cf");
    }

    /// <summary>
    /// Returns 0 for every input, so setPhyMaterial always assigns the normal physics material.
    /// </summary>
    public int checkPhyMaterial(string s)
    {
        return 0;
    }

    /// <summary>
    /// Registers the marker as a checkpoint and uses one of its children as the direction object.
    /// It then builds a trigger with a zero offset and the values -100 and 100, and finally moves
    /// the marker under the unCombine root.
    /// </summary>
    public void checkPoint(Transform tran, GameObject unCombineRoot)
    {
        this.ct_game.controler.ct_checkPoint.checkPointList.Add(tran);
        Vector3 checkPointDiff = new Vector3(0f, 0f, 0f);
        // Enumerating a Transform yields its direct children, so directive ends up as the last
        // child. A marker with no children leaves directive at whatever it held before.
        foreach (Transform transform in tran.GetComponentInChildren<Transform>())
        {
            this.directive = transform.gameObject;
        }
        float high_x = -100f;
        float high_y = 100f;
        this.ct_game.controler.ct_checkPoint.createTrigger(this.directive, this.baseCubeTrigger, tran, checkPointDiff, high_x, high_y);
        tran.parent = unCombineRoot.transform;
    }

    /// <summary>
    /// Subtracts the start marker's world position from the root, which puts the start at the
    /// origin; a start at (4, 0, 120) moves the root by (-4, 0, -120). The start transform must
    /// already be set by extraAddRootMessage. The UI then receives start, checkpoints, coins and
    /// end, with the two lists converted to Transform arrays.
    /// </summary>
    private void coordinateAdjust(GameObject root)
    {
        Vector3 startPosition = this.ct_game.controler.ct_start.startTransform.position;
        root.transform.position -= startPosition;
        this.ct_game.controler.gameUIController.displayRoadMessage(this.ct_game.controler.ct_start.startTransform, (Transform[])this.ct_game.controler.ct_checkPoint.checkPointList.ToArray(typeof(Transform)), (Transform[])this.ct_game.controler.ct_coin.coinList.ToArray(typeof(Transform)), this.ct_game.controler.ct_end.endTransform);
    }

    /// <summary>
    /// First adds any collider requested by a name suffix ("_meshCollider", "_boxCollider",
    /// "_capCollider", "_sphereCollider"), each with a physics material. It then takes the part of
    /// the name before Seperator_Across_Array as a type key and attaches gameplay behaviour. The
    /// checks are independent ifs, so every block that matches runs. Builders receive the full
    /// prefab name.
    /// </summary>
    private void extraAddPrefabMessage(GameObject prefab)
    {
        if (prefab.name.Contains("_meshCollider"))
        {
            MeshCollider comp = prefab.AddComponent<MeshCollider>();
            comp.smoothSphereCollisions = true;
            this.setPhyMaterial(comp, prefab.name);
        }
        if (prefab.name.Contains("_boxCollider"))
        {
            BoxCollider boxCollider = prefab.AddComponent<BoxCollider>();
            this.setPhyMaterial(boxCollider, prefab.name);
        }
        if (prefab.name.Contains("_capCollider"))
        {
            CapsuleCollider capsuleCollider = prefab.AddComponent<CapsuleCollider>();
            this.setPhyMaterial(capsuleCollider, prefab.name);
        }
        if (prefab.name.Contains("_sphereCollider"))
        {
            SphereCollider sphereCollider = prefab.AddComponent<SphereCollider>();
            this.setPhyMaterial(sphereCollider, prefab.name);
        }
        string key = prefab.name.Split(GlobalDefine.Seperator_Across_Array)[0];
        // Every prop passes through the collider converter with its key before the key-specific
        // setup below.
        this.ct_game.controler.converCollider.convertCollider(key, prefab);
        // Direct children whose names contain "fs-b" become Fans, each given the motor and listed
        // in fanList. Every direct child, fan or not, receives a mesh collider.
        if (key.Equals("cf-fsab"))
        {
            foreach (Transform transform in prefab.GetComponentInChildren<Transform>())
            {
                if (transform.name.Contains("fs-b"))
                {
                    Fan fan = transform.gameObject.AddComponent<Fan>();
                    fan.createFan(this.baseCubeTrigger, prefab.name, prefab);
                    fan.ct_motor = this.ct_game.controler.ct_motor;
                    this.fanList.Add(fan);
                    MeshCollider meshCollider = transform.gameObject.AddComponent<MeshCollider>();
                    this.setPhyMaterial(meshCollider, transform.name);
                }
                else
                {
                    MeshCollider meshCollider = transform.gameObject.AddComponent<MeshCollider>();
                    this.setPhyMaterial(meshCollider, transform.name);
                }
            }
        }
        if (key.Equals("sn-a"))
        {
            Concretepipe concretepipe = prefab.AddComponent<Concretepipe>();
            concretepipe.addMessage(this.basePipeTrigger);
            this.concretePipeList.Add(concretepipe);
        }
        if (key.Equals("cf-zd"))
        {
            Bomb bomb = prefab.AddComponent<Bomb>();
            bomb.controler = this.ct_game.controler;
        }
        // For "cf-sjtc" (and "cf-sjtb" below, which uses mode 1 instead of 0), children containing
        // "sjt-b" get a Lift; every other direct child gets only a mesh collider.
        if (key.Equals("cf-sjtc"))
        {
            foreach (Transform child in prefab.GetComponentInChildren<Transform>())
            {
                if (child.name.Contains("sjt-b"))
                {
                    Lift lift = child.gameObject.AddComponent<Lift>();
                    lift.createLiftTrigger(this.ct_game.controler, 0, prefab.name);
                }
                else
                {
                    MeshCollider meshCollider = child.gameObject.AddComponent<MeshCollider>();
                    this.setPhyMaterial(meshCollider, child.name);
                }
            }
        }
        if (key.Equals("cf-sjtb"))
        {
            foreach (Transform child in prefab.GetComponentInChildren<Transform>())
            {
                if (child.name.Contains("sjt-b"))
                {
                    Lift lift = child.gameObject.AddComponent<Lift>();
                    lift.createLiftTrigger(this.ct_game.controler, 1, prefab.name);
                }
                else
                {
                    MeshCollider meshCollider = child.gameObject.AddComponent<MeshCollider>();
                    this.setPhyMaterial(meshCollider, child.name);
                }
            }
        }
        // Children containing "sjt-c" get a Bouncing component plus a mesh collider; the other
        // children get only the collider.
        if (key.Equals("cf-sjtcd"))
        {
            foreach (Transform child in prefab.GetComponentInChildren<Transform>())
            {
                if (child.name.Contains("sjt-c"))
                {
                    Bouncing bouncing = child.gameObject.AddComponent<Bouncing>();
                    MeshCollider meshCollider = child.gameObject.AddComponent<MeshCollider>();
                    this.setPhyMaterial(meshCollider, child.name);
                    bouncing.buildBounce(prefab.name, this.ct_game.controler);
                }
                else
                {
                    MeshCollider meshCollider = child.gameObject.AddComponent<MeshCollider>();
                    this.setPhyMaterial(meshCollider, child.name);
                }
            }
        }
        // These keys put the Lift on the whole prop, with mode 2 for "cf-sjta" and mode 3 for
        // "cf-jzx" and "cf-sjtz".
        if (key.Equals("cf-sjta"))
        {
            Lift lift = prefab.AddComponent<Lift>();
            lift.createLiftTrigger(this.ct_game.controler, 2, prefab.name);
        }
        if (key.Equals("cf-jzx") || key.Equals("cf-sjtz"))
        {
            Lift lift4 = prefab.AddComponent<Lift>();
            lift4.createLiftTrigger(this.ct_game.controler, 3, prefab.name);
        }
        if (key.Equals("cf-yta") || key.Equals("cf-ytb") || key.Equals("cf-snc"))
        {
            // For "cf-snc", a mesh collider requested through the name suffix is made convex; the
            // null check covers props that have none.
            if (key.Equals("cf-snc"))
            {
                MeshCollider meshCollider = prefab.GetComponent<MeshCollider>();
                if (meshCollider != null)
                {
                    meshCollider.convex = true;
                }
            }
            MoveObj moveObj = prefab.AddComponent<MoveObj>();
            // "cf-yta" also gets Fire and a move trigger in mode 0, while "cf-ytb" and "cf-snc"
            // use mode 1.
            if (key.Equals("cf-yta"))
            {
                Fire fire = prefab.AddComponent<Fire>();
                fire.controler = this.ct_game.controler;
                fire.ct_motor = this.ct_game.controler.ct_motor;
                moveObj.createMoveTrigger(this.baseCubeTrigger, prefab.name, 0);
            }
            else if (key.Equals("cf-ytb") || key.Equals("cf-snc"))
            {
                moveObj.createMoveTrigger(this.baseCubeTrigger, prefab.name, 1);
            }
        }
        if (key.Equals("yt-a"))
        {
            Fire fire2 = prefab.AddComponent<Fire>();
            fire2.controler = this.ct_game.controler;
            fire2.ct_motor = this.ct_game.controler.ct_motor;
            prefab.AddComponent<MoveObj>().createFireBucket();
        }
        // Bucket mode 0 is for gtb, yh, hqa, tbca and gtab; mode 1 for gtd and gtg; the else
        // branch gives mode 2 to gtda and gtea. Example: "cf-gtea" builds mode 2.
        if (key.Equals("cf-gtb") || key.Equals("cf-gtd") || key.Equals("cf-gtg") || key.Equals("cf-yh") || key.Equals("cf-hqa") || key.Equals("cf-gtda") || key.Equals("cf-gtea") || key.Equals("cf-tbca") || key.Equals("cf-gtab"))
        {
            RotateBucket rotateBucket = prefab.AddComponent<RotateBucket>();
            if (key.Equals("cf-gtb") || key.Equals("cf-yh") || key.Equals("cf-hqa") || key.Equals("cf-tbca") || key.Equals("cf-gtab"))
            {
                rotateBucket.buildBucket(prefab.name, this.ct_game.controler.ct_motor.myMotor, 0);
            }
            else if (key.Equals("cf-gtd") || key.Equals("cf-gtg"))
            {
                rotateBucket.buildBucket(prefab.name, this.ct_game.controler.ct_motor.myMotor, 1);
            }
            else
            {
                rotateBucket.buildBucket(prefab.name, this.ct_game.controler.ct_motor.myMotor, 2);
            }
        }
        if (key.Equals("cf-ttb") || key.Equals("cf-gtf") || key.Equals("cf-dsb") || key.Equals("cf-dsbb") || key.Equals("cf-ttf") || key.Equals("cf-tgb") || key.Equals("cf-tbc") || key.Equals("cf-tbb") || key.Equals("cf-ttd") || key.Equals("cf-hba") || key.Equals("cf-tbd") || key.Equals("cf-tbb") || key.Equals("cf-tbe"))
        {
            // Every key in this group builds its joint in mode 0.
            JointMoveObj jointMoveObj = prefab.AddComponent<JointMoveObj>();
            jointMoveObj.createJoint(prefab.name, 0);
        }
        if (key.Equals("cf-gte") || key.Equals("cf-xza"))
        {
            prefab.AddComponent<MoveObj>().createMoveTrigger(this.baseCubeTrigger, prefab.name, 1);
        }
        // These keys use the MoveObj builder that takes only the name. "cf-xze" and "cf-gtaa" get
        // a convex mesh collider first, and "cf-dlmb" is also flagged isStay.
        if (key.Equals("cf-xzb") || key.Equals("cf-xze") || key.Equals("cf-dlmb") || key.Equals("cf-gtaa"))
        {
            if (key.Equals("cf-xze") || key.Equals("cf-gtaa"))
            {
                MeshCollider meshCollider = prefab.GetComponent<MeshCollider>();
                if (meshCollider != null)
                {
                    meshCollider.convex = true;
                }
            }
            MoveObj moveObj = prefab.AddComponent<MoveObj>();
            moveObj.createMoveTrigger(prefab.name);
            if (key.Equals("cf-dlmb"))
            {
                moveObj.isStay = true;
            }
        }
        if (key.Equals("cf-jzxb"))
        {
            // Mode 1 joints also receive the biker object.
            JointMoveObj jointMoveObj = prefab.AddComponent<JointMoveObj>();
            jointMoveObj.createJoint(prefab.name, 1);
            jointMoveObj.myBiker = this.ct_game.controler.ct_biker.myBiker;
        }
        if (key.Equals("cf-sntt"))
        {
            TriggerBucket bucket = prefab.AddComponent<TriggerBucket>();
            bucket.buildTrigger(this.ct_game.controler, prefab.name);
        }
        // Flame props get Fire, and only on screens that are not small. The legacy emitter is
        // added by its type name and cast to ParticleEmitter. Particles live 0.5 to 0.8 seconds,
        // 35 to 45 are emitted per second, they leave at 2.5 along local z with 0.4 random spread
        // on x and y, and they drift upward with force 0.2.
        if (key.Equals("cf-hq") && (!GameData.isSmallScreen))
        {
            Fire fire3 = prefab.AddComponent<Fire>();
            fire3.controler = this.ct_game.controler;
            fire3.ct_motor = this.ct_game.controler.ct_motor;
            ParticleEmitter emitter = prefab.gameObject.AddComponent("MeshParticleEmitter") as ParticleEmitter;
            ParticleAnimator animator = prefab.gameObject.AddComponent<ParticleAnimator>();
            ParticleRenderer renderer = prefab.gameObject.AddComponent<ParticleRenderer>();
            emitter.minSize = 0.8f;
            emitter.maxSize = 1f;
            emitter.minEnergy = 0.5f;
            emitter.maxEnergy = 0.8f;
            emitter.minEmission = 35f;
            emitter.maxEmission = 45f;
            emitter.localVelocity = new Vector3(0f, 0f, 2.5f);
            emitter.rndVelocity = new Vector3(0.4f, 0.4f, 0f);
            animator.force = new Vector3(0f, 0.2f, 0f);
            animator.rndForce = new Vector3(0f, 0.1f, 0f);
            renderer.material = this.huoyanMaterial;
        }
        if (key.Equals("cf-hbe"))
        {
            CrashPlate plate = prefab.AddComponent<CrashPlate>();
            plate.controler = this.ct_game.controler;
        }
        if (key.Equals("cf-tqa"))
        {
            Brige bridge = prefab.AddComponent<Brige>();
            bridge.buildBrige(this.ct_game.controler.ct_motor.myMotor, prefab.name);
        }
    }

    /// <summary>
    /// Walks every active descendant of root, root included, and converts objects by name. Markers
    /// have their mesh stripped and are moved under unCombineRoot. The method returns without work
    /// if either root is null. Checkpoints and coins are sorted once the walk ends.
    /// </summary>
    private void extraAddRootMessage(GameObject root, GameObject unCombineRoot)
    {
        if ((root == null) || (unCombineRoot == null))
        {
            return;
        }
        // GetComponentsInChildren returns an array, so reparenting objects inside the loop does
        // not change which objects are visited.
        foreach (Transform transform in root.GetComponentsInChildren<Transform>())
        {
            if (transform.name.Equals("dahai 1"))
            {
                // The sea object gets a sea trigger and a trigger mesh collider.
                SeaTrigger trigger = transform.gameObject.AddComponent<SeaTrigger>();
                trigger.controler = this.ct_game.controler;
                MeshCollider collider = transform.gameObject.AddComponent<MeshCollider>();
                collider.isTrigger = true;
            }
            if (transform.name.Equals("tiankong"))
            {
                Func.setLayer(transform.gameObject, "skyBox");
            }
            if (transform.name.Equals("unMesh"))
            {
                transform.parent = unCombineRoot.transform;
            }
            // The start is registered and loaded, and a solid cube is placed 12 units behind it on
            // z. The end is searched for only inside this branch, so an end marker is handled only
            // when a start marker is found.
            if (transform.name.Equals("start"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                this.ct_game.controler.ct_start.startTransform = transform;
                this.ct_game.controler.ct_start.load(this.ct_game.controler, transform.gameObject);
                transform.parent = unCombineRoot.transform;
                GameObject startBlock = Object.Instantiate(this.baseCubeTrigger) as GameObject;
                startBlock.collider.isTrigger = false;
                startBlock.transform.position = transform.position - new Vector3(0f, 0f, 12f);
                startBlock.transform.parent = transform;
                transform.parent = unCombineRoot.transform;
                // Each "end" marker is registered, given its launch and trigger setup, and a solid
                // cube 17 units past it on z, then moved under the unCombine root.
                foreach (Transform endMarker in root.GetComponentsInChildren<Transform>())
                {
                    if (endMarker.name.Equals("end"))
                    {
                        this.onlySaveObjPosition(endMarker.gameObject);
                        this.ct_game.controler.ct_end.endTransform = endMarker;
                        this.ct_game.controler.ct_end.loadLanuch();
                        this.ct_game.controler.ct_end.createTrigger(this.baseCubeTrigger);
                        transform.parent = unCombineRoot.transform;
                        GameObject endBlock = Object.Instantiate(this.baseCubeTrigger) as GameObject;
                        endBlock.collider.isTrigger = false;
                        endBlock.transform.position = endMarker.position + new Vector3(0f, 0f, 17f);
                        endBlock.transform.parent = endMarker;
                        endMarker.parent = unCombineRoot.transform;
                    }
                }
            }
            // A coin model is instantiated at the marker and its Coin gets the controller. The
            // marker itself, not the model, goes into coinList.
            if (transform.name.Equals("coin"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                GameObject coinInstance = Object.Instantiate(this.coin) as GameObject;
                Coin coin = coinInstance.GetComponentInChildren<Coin>();
                coin.controler = this.ct_game.controler;
                coinInstance.gameObject.transform.parent = transform;
                coinInstance.transform.position = transform.position;
                transform.parent = unCombineRoot.transform;
                this.ct_game.controler.ct_coin.coinList.Add(transform);
            }
            // Any name containing "sign" is treated as a checkpoint, not only an exact match.
            if (transform.name.Contains("sign"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                this.checkPoint(transform, unCombineRoot);
            }
            if (transform.name.Contains("brakeTrigger"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                this.brake(transform, unCombineRoot);
            }
            if (transform.name.Contains("handleTrigger"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                this.handle(transform, unCombineRoot);
            }
            if (transform.name.Contains("titlTrigger"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                this.titl(transform, unCombineRoot);
            }
            if (transform.name.Contains("notirTrigger"))
            {
                this.onlySaveObjPosition(transform.gameObject);
                this.nitro(transform, unCombineRoot);
            }
            if (transform.name.Equals("wind"))
            {
                this.addWind(transform);
                transform.parent = unCombineRoot.transform;
            }
            // Random.Range(0, 3) on ints returns 0, 1 or 2, so roughly one smoke marker in three
            // gets smoke, with size 0.8-1.4, speed 1-4 and lifetime 2-5 seconds. loadParticle
            // loads houseSmoke only on big map 3.
            if (transform.name.Equals("houseSmoke") && (!GameData.isSmallScreen))
            {
                if (Random.Range(0, 3) == 1)
                {
                    GameObject smoke = Object.Instantiate(this.houseSmoke) as GameObject;
                    smoke.transform.position = transform.position;
                    smoke.transform.parent = transform;
                    ParticleSystem particles = smoke.GetComponent<ParticleSystem>();
                    particles.startSize = Random.Range(0.8f, 1.4f);
                    particles.startSpeed = Random.Range(1f, 4f);
                    particles.startLifetime = Random.Range(2f, 5f);
                    particles.Play();
                }
            }
            // Any name containing "dimian" becomes ground; only the exact name sets the ground
            // field. An object with a renderer gets a mesh collider if missing, with the normal
            // material. Otherwise its direct children with renderers get the same treatment.
            if (transform.name.Contains("dimian"))
            {
                if (transform.name.Equals("dimian"))
                {
                    this.ground = transform.gameObject;
                }
                if (transform.renderer != null)
                {
                    if (transform.gameObject.GetComponent<MeshCollider>() == null)
                    {
                        transform.gameObject.AddComponent<MeshCollider>();
                    }
                    transform.gameObject.GetComponent<MeshCollider>().sharedMaterial = this.sceneNormalPhysicsMaterial;
                }
                else
                {
                    foreach (Transform child in transform.GetComponentInChildren<Transform>())
                    {
                        if (child.gameObject.renderer != null)
                        {
                            if (child.gameObject.GetComponent<MeshCollider>() == null)
                            {
                                child.gameObject.AddComponent<MeshCollider>();
                            }
                            child.gameObject.GetComponent<MeshCollider>().sharedMaterial = this.sceneNormalPhysicsMaterial;
                        }
                    }
                }
            }
        }
        // Sorting runs after the whole walk, so checkpoints and coins are ordered before
        // coordinateAdjust passes them to the UI.
        this.ct_game.controler.ct_checkPoint.sortCheckPoint();
        this.ct_game.controler.ct_coin.sortCoin();
    }

    /// <summary>
    /// Skipped in restart modes 1 and 2 and when the asset is missing. Otherwise loads, for
    /// example, "Scene/LightMap/Ground/2_5_txt", splits it on Seperator_Part_Array, and sets ground
    /// lightmap slot 1 with a tiling offset built from four values. A ground with its own renderer
    /// uses the part at Length - 2; with 3 parts, that is index 1.
    /// </summary>
    public void applyGroundLightmaps()
    {
        if ((GameData.isRestartScene != 1) && (GameData.isRestartScene != 2))
        {
            TextAsset asset = (TextAsset)Resources.Load(string.Concat(new object[] { "Scene/LightMap/Ground/", GameData.bigMapIndex, "_", GameData.smallMapIndex, "_txt" }));
            if (asset != null)
            {
                string[] parts = asset.text.Split(GlobalDefine.Seperator_Part_Array);
                if (this.ground.renderer != null)
                {
                    string[] values = parts[parts.Length - 2].Split(GlobalDefine.Seperator_Data_Array);
                    this.ground.renderer.lightmapIndex = 1;
                    this.ground.renderer.lightmapTilingOffset = new Vector4(Func.parseStr(values[0]), Func.parseStr(values[1]), Func.parseStr(values[2]), Func.parseStr(values[3]));
                }
                else
                {
                    // Without a renderer, each direct child whose name lacks "groundUp" takes the
                    // next part in order. The text must hold at least as many parts as there are
                    // such children.
                    int partIndex = 0;
                    foreach (Transform transform in this.ground.GetComponentInChildren<Transform>())
                    {
                        if (!transform.name.Contains("groundUp"))
                        {
                            string[] values = parts[partIndex].Split(GlobalDefine.Seperator_Data_Array);
                            partIndex++;
                            transform.renderer.lightmapIndex = 1;
                            transform.renderer.lightmapTilingOffset = new Vector4(Func.parseStr(values[0]), Func.parseStr(values[1]), Func.parseStr(values[2]), Func.parseStr(values[3]));
                        }
                    }
                }
            }
        }
    }

    public void handle(Transform tran, GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        this.ct_game.controler.ct_checkPoint.createHandelTrigger(this.baseCubeTrigger, tran);
    }

    /// <summary>
    /// Collects the grandchildren of the static root, which are the props under each group other
    /// than "terrain". It deactivates, with all their descendants, those more than 200 units behind
    /// the motor rigidbody on z. Example: motor at z 450 and a prop at 240 differ by 210, so the
    /// prop hides; a prop at 260 stays. Only reset clears the list.
    /// </summary>
    public void hideSth()
    {
        foreach (Transform transform in this.sceneStaticRootCombine.GetComponentInChildren<Transform>())
        {
            if (!transform.name.Equals("terrain"))
            {
                foreach (Transform child in transform.GetComponentInChildren<Transform>())
                {
                    this.overHideObjList.Add(child.gameObject);
                }
            }
        }
        for (int i = 0; i < this.overHideObjList.Count; i++)
        {
            if ((this.ct_game.controler.ct_motor.myMotor.motorRigidbody.transform.position.z - this.overHideObjList[i].transform.position.z) > 200f)
            {
                this.overHideObjList[i].SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Physics materials must be loaded before any collider receives one; preHandleScene runs this
    /// at the start of sceneBuildInit. It also asks the material controller to apply materials for
    /// the current map.
    /// </summary>
    public void loadMaterial()
    {
        this.sceneNormalPhysicsMaterial = (PhysicMaterial)Resources.Load("Scene/Physics/sceneNormal");
        this.sceneMaxPhysicsMaterial = (PhysicMaterial)Resources.Load("Scene/Physics/sceneMax");
        this.sceneMinPhysicsMaterial = (PhysicMaterial)Resources.Load("Scene/Physics/sceneMin");
        this.sceneNoPhysicsMaterial = (PhysicMaterial)Resources.Load("Scene/Physics/MotorFork");
        this.ct_game.controler.ct_material.setMaterial(GameData.bigMapIndex, GameData.smallMapIndex);
    }

    /// <summary>
    /// Always loads the coin model. On big map 3 with a screen that is not small, it creates both
    /// wind objects inactive, loads the house smoke, and starts snow that follows the biker root,
    /// registered as "snowFlake". On big map 0, small maps 2, 7 and 13 on screens that are not
    /// small, it starts the yu particle the same way, registered as "yuFlake".
    /// </summary>
    public void loadParticle()
    {
        this.coin = Func.resourceLoad("Scene/Model/gold").gameObject;
        if (GameData.bigMapIndex == 3)
        {
            if (!GameData.isSmallScreen)
            {
                this.forwardDirectionSnowWind = Func.resourceLoad("Scene/Particle/forwardSnowWind").gameObject;
                this.forwardDirectionSnowWind = Object.Instantiate(this.forwardDirectionSnowWind) as GameObject;
                this.forwardDirectionSnowWind.active = false;
                this.negativeDirectionSnowWind = Func.resourceLoad("Scene/Particle/negativeSnowWind").gameObject;
                this.negativeDirectionSnowWind = Object.Instantiate(this.negativeDirectionSnowWind) as GameObject;
                this.negativeDirectionSnowWind.active = false;
                this.snow = Func.resourceLoad("Scene/Particle/snowFlake").gameObject;
                this.snow = Object.Instantiate(this.snow) as GameObject;
                this.snowParticle = this.snow.AddComponent<SnowParticle>();
                this.snowParticle.ct_particle = this.ct_game.controler.ct_particle;
                this.snowParticle.particle = this.snow;
                this.snowParticle.startTransform = this.ct_game.controler.ct_biker.myBiker.root;
                this.ct_game.controler.ct_particle.register(this.snowParticle, "snowFlake");
                this.snowParticle.start();
                this.houseSmoke = Func.resourceLoad("Scene/Model/smoke").gameObject;
            }
        }
        else if ((GameData.bigMapIndex == 0) && (!GameData.isSmallScreen))
        {
            if (((GameData.smallMapIndex == 2)
                || (GameData.smallMapIndex == 7))
                || (GameData.smallMapIndex == 13))
            {
                this.yu = Func.resourceLoad("Scene/Particle/yu").gameObject;
                this.yu = Object.Instantiate(this.yu) as GameObject;
                this.yuParticle = this.yu.AddComponent<YuParticle>();
                this.yuParticle.ct_particle = this.ct_game.controler.ct_particle;
                this.yuParticle.particle = this.yu;
                this.yuParticle.startTransform = this.ct_game.controler.ct_biker.myBiker.root;
                this.ct_game.controler.ct_particle.register(this.yuParticle, "yuFlake");
                this.yuParticle.start();
            }
        }
    }

    /// <summary>
    /// Moves the marker under the unCombine root, then asks the checkpoint controller to build a
    /// nitro trigger on it.
    /// </summary>
    public void nitro(Transform tran, GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        this.ct_game.controler.ct_checkPoint.createNitroTrigger(this.baseCubeTrigger, tran);
    }

    /// <summary>
    /// Leaves a marker as a bare transform by removing its renderer and mesh filter. Object.Destroy
    /// takes effect at the end of the frame, not immediately.
    /// </summary>
    private void onlySaveObjPosition(GameObject obj)
    {
        Object.Destroy(obj.gameObject.renderer);
        Object.Destroy(obj.gameObject.GetComponent<MeshFilter>());
    }

    /// <summary>
    /// Shows the bounds flare. Every rigidbody under the scene parent has its mass multiplied by 10
    /// (2 becomes 20) and all position and rotation constraints removed.
    /// </summary>
    public void over()
    {
        if (this.boundsFlare != null)
        {
            this.boundsFlare.active = true;
        }
        foreach (Transform transform in this.parent.GetComponentsInChildren<Transform>())
        {
            if (transform.gameObject.rigidbody != null)
            {
                transform.gameObject.rigidbody.mass *= 10f;
                transform.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            }
        }
    }

    /// <summary>
    /// A malformed or empty field makes float.Parse throw FormatException.
    /// </summary>
    private static float parse(string s)
    {
        // The level text writes numbers with a dot, whatever the device's culture.
        return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Materials load before particles; sceneBuildInit calls this first, so both are ready before
    /// any prop or marker is built.
    /// </summary>
    public void preHandleScene()
    {
        this.loadMaterial();
        this.loadParticle();
    }

    /// <summary>
    /// Prepares for a rebuild according to GameData.isRestartScene, then destroys the unCombine
    /// root with everything under it. Mode 1 reactivates props hidden by hideSth. Mode 2 moves
    /// every static root child except terrain under the unCombine root, and mode 3 moves all of
    /// them. Both of those modes clear fanKuangList and concretePipeList, so pipes are reset only
    /// in the other modes.
    /// </summary>
    public void reset()
    {
        if (this.boundsFlare != null)
        {
            this.boundsFlare.active = false;
        }
        // Returning the parent to the origin undoes the shift from coordinateAdjust, so the next
        // build applies a fresh one.
        this.parent.transform.position = Vector3.zero;
        if (GameData.isRestartScene == 1)
        {
            for (int i = 0; i < this.overHideObjList.Count; i++)
            {
                if (this.overHideObjList[i] != null)
                {
                    this.overHideObjList[i].SetActiveRecursively(true);
                }
            }
        }
        if (GameData.isRestartScene == 2)
        {
            // Children are gathered first and moved afterwards, because reparenting while
            // enumerating a Transform would change the child sequence being walked.
            System.Collections.Generic.List<GameObject> list = new System.Collections.Generic.List<GameObject>();
            foreach (Transform transform in this.sceneStaticRootCombine.GetComponentInChildren<Transform>())
            {
                // Enumeration yields direct children only. Any child sharing the root's name and
                // the "terrain" group stay under the static root.
                if (!transform.name.Equals(this.sceneStaticRootCombine.name) && (!transform.name.Equals("terrain")))
                {
                    list.Add(transform.gameObject);
                }
            }
            for (int j = 0; j < list.Count; j++)
            {
                list[j].transform.parent = this.sceneRootUnCombine.transform;
            }
            this.fanKuangList.Clear();
            this.concretePipeList.Clear();
        }
        if (GameData.isRestartScene == 3)
        {
            System.Collections.Generic.List<GameObject> staticObjects = new System.Collections.Generic.List<GameObject>();
            foreach (Transform child in this.sceneStaticRootCombine.GetComponentInChildren<Transform>())
            {
                if (!child.name.Equals(this.sceneStaticRootCombine.name))
                {
                    staticObjects.Add(child.gameObject);
                }
            }
            for (int k = 0; k < staticObjects.Count; k++)
            {
                staticObjects[k].transform.parent = this.sceneRootUnCombine.transform;
            }
            this.fanKuangList.Clear();
            this.concretePipeList.Clear();
        }
        this.overHideObjList.Clear();
        if (this.forwardDirectionSnowWind != null)
        {
            Object.DestroyImmediate(this.forwardDirectionSnowWind);
        }
        if (this.negativeDirectionSnowWind != null)
        {
            Object.DestroyImmediate(this.negativeDirectionSnowWind);
        }
        for (int i = 0; i < this.concretePipeList.Count; i++)
        {
            this.concretePipeList[i].reset();
        }
        this.fanList.Clear();
        // A destroyed UnityEngine.Object compares equal to null, so the next sceneBuildInit
        // creates a fresh unCombine root.
        Object.DestroyImmediate(this.sceneRootUnCombine);
    }

    /// <summary>
    /// When snow exists on big map 3, it is re-anchored to the followMotor object with an offset of
    /// (-5, 1, -2).
    /// </summary>
    public void result()
    {
        // snowParticle is made only on map 3 when the screen is not small.
        if (GameData.bigMapIndex == 3 && this.snowParticle != null)
        {
            this.snowParticle.startTransform = this.ct_game.controler.followMotor.gameObject.transform;
            ((SnowParticle)this.snowParticle).position = new Vector3(-5f, 1f, -2f);
        }
    }

    /// <summary>
    /// Runs the full build in order: materials and particles, root creation, props from text,
    /// terrain and markers, parenting, the origin shift, and the static extras. Both roots are
    /// created only when null, so surviving roots are reused after a reset.
    /// </summary>
    public void sceneBuildInit()
    {
        this.preHandleScene();
        this.buildSceneName = string.Concat(new object[] { "motor", GameData.bigMapIndex, "_", GameData.smallMapIndex });
        string sceneName = this.buildSceneName;
        if (this.sceneStaticRootCombine == null)
        {
            this.sceneStaticRootCombine = new GameObject(sceneName + "_stattcCombineMesh");
        }
        if (this.sceneRootUnCombine == null)
        {
            this.sceneRootUnCombine = new GameObject(sceneName + "_unCombiineMesh");
        }
        // Prop text exists only for big map 0 from small map 10 up, and for every big map from 1
        // up. For example, motor0_12 loads "Scene/DecomposeScene/txt/motor0_12", while motor0_9
        // builds terrain only.
        if (((GameData.bigMapIndex == 0) && (GameData.smallMapIndex >= 10)) || (GameData.bigMapIndex >= 1))
        {
            string path = "Assets/Resources/Scene/DecomposeScene/txt/";
            TextAsset localAsset = (TextAsset)Resources.Load(path.Substring(17, path.Length - 17) + sceneName);
            string detailStr = localAsset.text;
            this.buildDetailInfo(this.sceneStaticRootCombine, this.sceneRootUnCombine, detailStr);
        }
        // The terrain must be built before coordinateAdjust, because its markers set the start
        // transform that the shift relies on.
        this.buildTerrain(this.sceneStaticRootCombine, this.sceneRootUnCombine, sceneName);
        if (this.parent == null)
        {
            this.parent = new GameObject("sceneParent");
        }
        this.sceneRootUnCombine.transform.parent = this.parent.transform;
        this.sceneStaticRootCombine.transform.parent = this.parent.transform;
        // The shift moves the parent, so both roots and every marker under them move together.
        this.coordinateAdjust(this.parent);
        this.addExtraToStatic();
    }

    /// <summary>
    /// Code 0 assigns the normal material, 1 the max material and 2 the min material. Any other
    /// value leaves the collider's material unchanged.
    /// </summary>
    public void setPhyMaterial(Collider collider, string s)
    {
        if (this.checkPhyMaterial(s) == 0)
        {
            collider.sharedMaterial = this.sceneNormalPhysicsMaterial;
        }
        else if (this.checkPhyMaterial(s) == 1)
        {
            collider.sharedMaterial = this.sceneMaxPhysicsMaterial;
        }
        else if (this.checkPhyMaterial(s) == 2)
        {
            collider.sharedMaterial = this.sceneMinPhysicsMaterial;
        }
    }

    /// <summary>
    /// Moves the marker under the unCombine root, then asks the checkpoint controller to build a
    /// titl trigger on it.
    /// </summary>
    public void titl(Transform tran, GameObject unCombineRoot)
    {
        tran.parent = unCombineRoot.transform;
        this.ct_game.controler.ct_checkPoint.createTitlTrigger(this.baseCubeTrigger, tran);
    }
}
