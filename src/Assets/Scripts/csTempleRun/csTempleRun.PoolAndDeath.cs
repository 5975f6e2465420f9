/*
 * Pools game objects and runs the runner's whole death path in the partial csTempleRun class.
 * YYInstantiate and YYDestroy share the m_createdPrefabs dictionary, keyed by prefab instance ID,
 * to hand out reused instances and park them again, while YYGetPrefab memoizes Resources.Load
 * results in m_prefabs. The hit handlers lower health through playerBlaod, play voice and impact
 * sounds, and hand off to DoRagDoll. DoRagDoll either finishes at once through isDidePlayAnimation
 * or starts a death animation instead. isDidePlayAnimation then revives the player, shows a
 * one-time revive offer, or ends the run by recording scores and achievements and tearing the
 * level down, and the revive helpers set the isBeReborn, isOpenUseBeborn and isDideOver flags that
 * those branches read.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;

public partial class csTempleRun : MonoBehaviour
{


    #region" --=== MATRIX YY_INSTANTIATE ===-- " 
    /// <summary>
    /// Instantiate a game object
    /// </summary>
    /// <param name="obj"> template for game object instance</param>
    /// <returns>game object instance</returns>
    private GameObject YYInstantiate(GameObject obj)
    {

        // Delegates to the full overload with the origin and no rotation, so a pooled instance is
        // also moved back to the origin and rescaled to one.
        return YYInstantiate(obj, Vector3.zero, Quaternion.identity);


    }
    /// <summary>
    /// Instantiate a game object enforcing a position and/or rotation
    /// </summary>
    /// <param name="obj"> template for game object instance</param>
    /// <param name="pos"> position for the instance to be created</param>
    /// <param name="rotation"> rotation for the instance to be created</param>
    /// <returns>game object instance</returns>
    private GameObject YYInstantiate(GameObject obj, Vector3 pos, Quaternion rotation)
    {

        //check if the object to instantiate is in the cache
        List<InstanceInfo> instances = null;
        // go stays null unless the pool supplies an instance; that null is what later selects a
        // plain, unpooled Instantiate.
        GameObject go = null;
        // Only prefabs that already have a key in m_createdPrefabs are pooled; this method never
        // adds a key, so a prefab with no entry is cloned fresh on every call and never tracked.
        if (m_createdPrefabs.ContainsKey(obj.GetInstanceID()))
        {
            //yes, get dictionary of instances of the prefab
            instances = m_createdPrefabs[obj.GetInstanceID()];
            //look for a free instance
            for (int i = 0; i < instances.Count; i++)
            {
                // The first free entry in list order wins; the scan is linear in the number of
                // instances ever created for this prefab.
                if (instances[i].isFree)
                {
                    // The entry is marked taken before it is returned, so a second call in the
                    // same frame cannot hand out the same object.
                    instances[i].isFree = false;
                    go = instances[i].instanceCreated;

                    break;
                }
            }

            //if we couldn't find a free instance, create a new one and add it to the list
            if (go == null)
            {
                // The pool is exhausted, so it grows by one entry; nothing in this method ever
                // shrinks the list.
                InstanceInfo info = new InstanceInfo();
                info.prefabInstanceId = obj.GetInstanceID();
                // Created at the origin whatever pos is; the requested position and rotation are
                // applied further down, on the same path as a reused instance.
                info.instanceCreated = (GameObject)Instantiate(obj, Vector3.zero, Quaternion.identity);

                //this game object may have been acquired from a game object deletion
                //we will keep track of it to restore it accordingly
                PrefabInfo pInfo = info.instanceCreated.GetComponent<PrefabInfo>();
                // A clone of a prefab that already carries a PrefabInfo keeps that component, so
                // it is reused rather than added a second time.
                if (pInfo == null)
                {
                    pInfo = info.instanceCreated.AddComponent<PrefabInfo>();
                }
                // These back-links let YYDestroy(GameObject) find the pool list by
                // prefabInstanceId and free the exact InstanceInfo without a search.
                pInfo.prefabInstanceId = obj.GetInstanceID();
                pInfo.prefabInstanceInfo = info;
                // keepInCache true makes YYDestroy park the object instead of destroying it.
                pInfo.keepInCache = true;
                info.isFree = false;
                // Appended already marked busy, so later scans skip it until YYDestroy frees it.
                instances.Add(info);
                go = info.instanceCreated;

            }
        }

        //if we haven't found one in the cache. In this case simply Instantiate it
        if (go == null)
        {
            // Unpooled path: the prefab is cloned directly at the requested pose, and this code
            // attaches no PrefabInfo to it.
            go = (GameObject)Instantiate(obj, pos, rotation);
        }
        else
        {
            // Reused objects keep whatever transform they had when parked at y = -9999, so
            // position, rotation and scale are all reset here.
            go.transform.position = pos;
            go.transform.rotation = rotation;
            go.transform.localScale = Vector3.one;
        }
        return go;
    }

    /// <summary>
    /// Destroys an object via cache mechanism if applies
    /// </summary>
    /// <param name="obj">object to destroy</param>
    public static void YYDestroy(GameObject obj)
    {
        //if it doesn't exist return immediatly
        if (obj == null)
        {
            // Null input is ignored; with Unity's equality operator this also covers a reference
            // whose object has already been destroyed.
            return;
        }
        // PrefabInfo is the marker YYInstantiate attaches to pooled clones; an object without it
        // is treated as unpooled and destroyed outright.
        PrefabInfo prefabInfo = obj.GetComponent<PrefabInfo>();
        //if the game object has a PrefabInfo this means it exists in the pool of cached instances
        //if so don't destroy it, if not it means this is a brand new one so we can destroy it safely
        if (prefabInfo != null)
        {
            if (prefabInfo.keepInCache)
            {
                // The InstanceInfo overload only marks the entry free and moves the object; it
                // stays alive and stays in the list.
                YYDestroy(prefabInfo.prefabInstanceInfo);
            }
            else
            {
                //end of the day destroy it
                List<InstanceInfo> weaponInst = m_instance.m_createdPrefabs[prefabInfo.prefabInstanceId];
                // keepInCache false: the lookup just above goes through the static m_instance and
                // throws KeyNotFoundException if the prefab ID has no list; the object is then
                // found by reference, destroyed and its entry dropped so it is never handed out
                // again.
                for (int f = 0; f < weaponInst.Count; f++)
                {
                    if (weaponInst[f].instanceCreated == obj)
                    {
                        Destroy(weaponInst[f].instanceCreated);
                        // RemoveAt is followed by break, so the loop never continues over the
                        // shifted indices.
                        weaponInst.RemoveAt(f);
                        break;
                    }
                }

            }
        }
        else
        {
            //if object doesn't belong to cache just destroy it
            Destroy(obj);
        }
    }

    /// <summary>
    /// Destroys an object via cache mechanism if applies
    /// </summary>
    /// <param name="ii">instance info of the above mentioned game object ("obj" param)</param>
    public static void YYDestroy(InstanceInfo ii)
    {
        // Releasing neither deactivates nor destroys the object; it stays active, is moved far
        // below the play area at y = -9999, and isFree lets YYInstantiate hand it out again.
        ii.isFree = true;
        ii.instanceCreated.transform.position = new Vector3(0, -9999, 0);
    }
    /// <summary>
    /// Loads an asset from resources (optimized for speed and performance)
    /// It prevents loading the asset multiple times
    /// </summary>
    /// <param name="path">asset path</param>
    /// <returns>fetched asset</returns>
    private GameObject YYGetPrefab(string path)
    {
        //check if we have already loaded the asset
        if (m_prefabs.ContainsKey(path))
        {
            // A cache hit returns the same asset reference every time; the asset is shared, not
            // cloned.
            return m_prefabs[path];
        }
        else
        {
            //load it and keep it in the dictionary
            GameObject goPrefab = (GameObject)Resources.Load(path);
            // A failed load is not stored, so a bad path is retried with Resources.Load on every
            // call and returns null each time.
            if (goPrefab == null)
            {
                //bad path,asset doesn't exist
                return null;
            }
            // Add is only reached after ContainsKey failed, so a duplicate key cannot occur here.
            m_prefabs.Add(path, goPrefab);
            return goPrefab;
        }

    }
    #endregion

    /// <summary>
    /// Applies a revive when isBeReborn and isOpenUseBeborn are both set, or whenever the newbie
    /// guide is active. Both paths clear isKinematic so the rigidbody is driven by physics again;
    /// only the flag check differs from what AutoUseBeReborn sets, so both flags must be true
    /// outside the guide.
    /// </summary>
    public void BeRebornIsUseTrank()
    {
        if ((isBeReborn && isOpenUseBeborn )|| isNewBieGuide)
        {
            // 复活
            if (isNewBieGuide)
            {
                m_player.rigidbody.isKinematic = false;
                // In the guide the revive shows up only as the killerRun line animation, not the
                // revive image.
                killerRun.isPlayLineAinmation = true;
            }
            else
            {
                m_player.rigidbody.isKinematic = false;
                // Outside the guide the revive image is shown through killerRun.
                killerRun.PlayBeRebornImg(true);
            }
        }
    }
    /// <summary>
    /// One-shot use of the stored anger item outside the guide: isAngerShock is cleared first, so
    /// repeated calls do nothing until it is set again, then usage item 6 is recorded, isAngerUse
    /// is raised and anger is added with the true flag.
    /// </summary>
    public void AngerShockIsUseTrank()
    {
        if (isAngerShock &&( !isNewBieGuide))
        {
            isAngerShock = false;
            TempRunInfo.UpdateUsePorp(6);
            isAngerUse = true;
            playerBlaod.AddAnger(true);
        }

     }

    /// <summary>
    /// Acts on the revive choice passed in as isUse. True sets both revive flags so the nested
    /// BeRebornIsUseTrank call passes its check, then hides the player and stops the run animation.
    /// False reruns isDidePlayAnimation, which reaches the game-over branch when neither revive
    /// flag nor the guide is set and AndroidCreateUseBeborn is already true.
    /// </summary>
    public void AndroidUseBeReborn(bool isUse)
    {
        if (isUse)
        {
            isBeReborn = true;
            isOpenUseBeborn = true;
            // Because both flags are now true, the BeRebornIsUseTrank call below calls
            // PlayBeRebornImg(true) a second time.
            killerRun.PlayBeRebornImg(true);
            m_player.rigidbody.isKinematic = false;
            BeRebornIsUseTrank();
            // Clearing isDideOver reopens DoRagDoll, which ignores every call while the flag is
            // set.
            isDideOver = false;
            playerMeshRender.enabled = false;
            playerMeshWapRender.enabled = false;
            m_player.animation.Stop("run");
            // These four character names have a third renderer, playerMeshTwoRender, that is
            // hidden with the other two; the same name check recurs wherever the meshes are
            // hidden.
            if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
            {
                playerMeshTwoRender.enabled = false;
            }

        }
        else
        {
            // Cleared before calling isDidePlayAnimation so a later DoRagDoll is not blocked.
            isDideOver = false;
            isDidePlayAnimation(true, false, m_splatAudio);
        }
    }

    /// <summary>
    /// Outside the guide, turns on isOpenUseBeborn, records usage item 7 and shows the revive
    /// image. isBeReborn is left alone, which is enough for isDidePlayAnimation's revive branch
    /// since that branch checks isOpenUseBeborn by itself.
    /// </summary>
    public void AutoUseBeReborn()
    {
        if (!isNewBieGuide)
        {
            isOpenUseBeborn = true;
            TempRunInfo.UpdateUsePorp(7);
            killerRun.PlayBeRebornImg(true);

        }
    }

    /// <summary>
    /// Every death in this file goes through here. The isDideOver guard makes it act once per death
    /// until a revive clears the flag, and TempRunInfo.isOpenPlayDead chooses between resolving the
    /// death immediately and starting the myDide animation instead.
    /// </summary>
    void DoRagDoll(bool upwardForce,bool IsLandMine,AudioClip clip)
    {
        if (!isDideOver)
        {
            // Immediate path: flag the death, stop the body, hide the meshes, then let
            // isDidePlayAnimation choose revive, offer or game over.
            if (!TempRunInfo.isOpenPlayDead)
            {
                isDideOver = true;
                // Velocity is only zeroed on a gravity-driven, non-kinematic body; a kinematic
                // body is left as it is.
                if (m_player.rigidbody.useGravity && !m_player.rigidbody.isKinematic)
                {
                    m_player.rigidbody.velocity = new Vector3(0, 0, 0);
                }
                playerMeshRender.enabled = false;
                playerMeshWapRender.enabled = false;
                if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
                {
                    playerMeshTwoRender.enabled = false;
                }
                isDidePlayAnimation(upwardForce, IsLandMine, clip);
            }
            else
            {
                // Deferred path: the arguments are kept in _UpWardForce, _IsLandMine and
                // _ClipAudio instead of being passed on, and isDidePlayAnimation is not called
                // here.
                _UpWardForce = upwardForce;
                _IsLandMine = IsLandMine;
                _ClipAudio = clip;
                isDideOver = true;
                if (m_player.rigidbody.useGravity && !m_player.rigidbody.isKinematic)
                {
                    m_player.rigidbody.velocity = new Vector3(0, 0, 0);
                }
                // isPlayGameControl and isplayDide are raised and cellSetPlay clears its dust
                // before the death clip starts.
                isPlayGameControl = true;
                cellSetPlay.clearDust();
                isplayDide = true;
                // The death clip is played at 1.5 times its normal speed.
                m_player.animation["myDide"].speed = 1.5f;
                m_player.animation.Play("myDide");
            }


        }
    }

    /// <summary>
    /// Tries three outcomes in order: revive when isOpenUseBeborn or the guide is active;
    /// otherwise, once per run, a revive offer panel if the game is activated and the test flag on
    /// TempRunInfo is off; otherwise the run ends, scores and achievements are recorded and the
    /// level is torn down.
    /// </summary>
    void isDidePlayAnimation(bool upwardForce, bool IsLandMine, AudioClip clip)
    {
        float upForce = 150f;
        // Revive branch: restarts the run animation, applies the revive, hides the meshes and
        // reopens DoRagDoll by clearing isDideOver.
        if (isOpenUseBeborn || isNewBieGuide)
        {
            m_player.animation.Play("run");
            BeRebornIsUseTrank();
            playerMeshRender.enabled = false;
            playerMeshWapRender.enabled = false;
            if (playerName == "diaochan" || playerName == "xiaoqiao" || playerName == "daqiao" || playerName == "caocao")
            {
                playerMeshTwoRender.enabled = false;
            }
            isDideOver = false;
        }
        else if (!AndroidCreateUseBeborn&& TempRunInfo.isGameActivate && !TempRunInfo.isSamsungTest)
        {
            // The offer panel prefab is chosen by comparing PluginInterface.GetNetworkType() with
            // TempRunInfo.MODO_NOT_RAMCARD; either way only one panel is created per run.
            if (PluginInterface.GetNetworkType() == TempRunInfo.MODO_NOT_RAMCARD)
            {
                // The component fields are written on the loaded prefab asset before Instantiate,
                // so the clone starts with type 1, init already run and isPlayGameIng true.
                GameObject AndroidNotRamCard = (GameObject)Resources.Load("public/AndroidNotRamCord");
                AndroidNotRamCard.GetComponent<CloseNoRamCard>().type = 1;
                AndroidNotRamCard.GetComponent<CloseNoRamCard>().init();
                AndroidNotRamCard.GetComponent<CloseNoRamCard>().isPlayGameIng = true;
                GameObject thisUpdateScripe = (GameObject)Instantiate(AndroidNotRamCard);
                
            }
            else
            {
                // Same pattern: panelType 3 is set on the asset and copied into the new instance.
                GameObject CMCC_life = (GameObject) Resources.Load("public/CMCC_backLife");
                CMCC_life.GetComponent<UpdateVersionScripte>().panelType = 3;
                GameObject thisUpdateScripe = (GameObject)Instantiate(CMCC_life);
                
            }
            
            // Set so the offer appears only once; a later death with no revive flag goes straight
            // to the game-over branch.
            AndroidCreateUseBeborn = true;
            isPlayGameControl = true;
            cellSetPlay.clearDust();
            playerMeshRender.enabled = false;
            playerMeshWapRender.enabled = false;

        }
        else
        {


            // Game-over branch. playerForce is 25 when an upward push was requested, otherwise 0.
            float playerForce = upwardForce ? 25 : 0;
            // distanceTo is the distance scaled by 0.002 and rounded half-up on its first decimal
            // digit. Example: m_playerDist 1250 gives 2.5, formatted "2.500000", first decimal 5,
            // so distanceTo is "3"; 1200 gives 2.4, digit 4, so "2".
            float distance = m_playerDist * 0.002f;
            // InvariantCulture guarantees '.' as the separator, so the split yields the integer
            // and fraction parts on any device locale.
            string[] distanceParts = distance.ToString("F6", System.Globalization.CultureInfo.InvariantCulture).Split('.');
            int iftwo = distanceParts.Length > 1 ? int.Parse(distanceParts[1].Substring(0, 1)) : 0;
            string distanceTo = "0";
            if (iftwo>=5)
            {
                // Rounding up: the integer part of the same formatted string plus one.
                distanceTo = (int.Parse(distance.ToString("F6", System.Globalization.CultureInfo.InvariantCulture).Split('.')[0].ToString()) + 1).ToString();
            }
            else 
            {
                distanceTo = distance.ToString("F6", System.Globalization.CultureInfo.InvariantCulture).Split('.')[0].ToString();
            }
           

            // gold, jie and mi keep only the text before any '.', so a fractional value is
            // truncated, not rounded; these strings and distanceTo are what UpdateScoring
            // receives.
            string gold = m_coinsCollected.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.')[0].ToString();
            string jie = m_distanceRun.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.')[0].ToString();
            string mi = m_playerDist.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.')[0].ToString();
            // AllMass stays 0 when ScenesId is outside 1 to 4, so achievement 26 cannot unlock in
            // that case.
            float AllMass = 0;
            // Each scene records its score under its own UpdateScoring mode (scene 1 uses 2, scene
            // 2 uses 1, scenes 3 and 4 use 3 and 4), checks its two distance achievements at
            // m_distanceRun above 2500 and above 5000, and reads AllMass from the matching scoring
            // record.
            switch (ScenesId)
            {
                case 1:
                    if (!TempRunInfo.isSamsungTest)
                    {
                        TempRunInfo.UpdateScoring(2, gold, jie, mi, distanceTo);
                        // Removing the current entry and stepping w back by one keeps the loop on
                        // the element that shifted into slot w.
                        for (int w = 0; w < expInfo.Count; w++)
                        {
                            orderKey thisExpInfo = new orderKey();
                            thisExpInfo = expInfo[w];
                            // Each unlock sends sandExpOk with the entry's name and type, takes
                            // the updated row from UpdateExpRow and stores it in CompleteExp.
                            if (int.Parse(thisExpInfo.expId) == 4 && m_distanceRun > 2500 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisTwoClass = TempRunInfo.UpdateExpRow(2, 4);
                                CompleteExp.Add(thisTwoClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                            if (int.Parse(thisExpInfo.expId) == 6 && m_distanceRun > 5000 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisThreeClass = TempRunInfo.UpdateExpRow(2, 6);
                                CompleteExp.Add(thisThreeClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                        }
                    }
                    // The totals are stored as strings and read with float.Parse, which uses the
                    // current culture.
                    AllMass = float.Parse(TempRunInfo.scoring.twomass.AllKimiNumber);
                    break;
                case 2:
                    // Scene 2 also deactivates mokeDie before scoring.
                    mokeDie.active = false;
                    if (!TempRunInfo.isSamsungTest)
                    {
                        TempRunInfo.UpdateScoring(1, gold, jie, mi, distanceTo);
                        for (int w = 0; w < expInfo.Count; w++)
                        {
                            orderKey thisExpInfo = new orderKey();
                            thisExpInfo = expInfo[w];
                            if (int.Parse(thisExpInfo.expId) == 1 && m_distanceRun > 2500 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 1);
                                CompleteExp.Add(thisOneClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                            if (int.Parse(thisExpInfo.expId) == 3 && m_distanceRun > 5000 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisTwoClass = TempRunInfo.UpdateExpRow(1, 3);
                                CompleteExp.Add(thisTwoClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                        }
                    }
                    AllMass = float.Parse(TempRunInfo.scoring.onemass.AllKimiNumber);
                    break;
                case 3:
                    if (!TempRunInfo.isSamsungTest)
                    {
                        TempRunInfo.UpdateScoring(3, gold, jie, mi, distanceTo);
                        for (int w = 0; w < expInfo.Count; w++)
                        {
                            orderKey thisExpInfo = new orderKey();
                            thisExpInfo = expInfo[w];
                            if (int.Parse(thisExpInfo.expId) == 7 && m_distanceRun > 2500 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisTwoClass = TempRunInfo.UpdateExpRow(3, 7);
                                CompleteExp.Add(thisTwoClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                            if (int.Parse(thisExpInfo.expId) == 9 && m_distanceRun > 5000 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisThreeClass = TempRunInfo.UpdateExpRow(3, 9);
                                CompleteExp.Add(thisThreeClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                        }
                    }

                    AllMass = float.Parse(TempRunInfo.scoring.threemass.AllKimiNumber);
                    break;
                case 4:
                    if (!TempRunInfo.isSamsungTest)
                    {

                        TempRunInfo.UpdateScoring(4, gold, jie, mi, distanceTo);
                        for (int w = 0; w < expInfo.Count; w++)
                        {
                            orderKey thisExpInfo = new orderKey();
                            thisExpInfo = expInfo[w];
                            if (int.Parse(thisExpInfo.expId) == 10 && m_distanceRun > 2500 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisTwoClass = TempRunInfo.UpdateExpRow(4, 10);
                                CompleteExp.Add(thisTwoClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                            if (int.Parse(thisExpInfo.expId) == 12 && m_distanceRun > 5000 && TempRunInfo.isGameActivate)
                            {
                                kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                                orderKey thisThreeClass = TempRunInfo.UpdateExpRow(4, 12);
                                CompleteExp.Add(thisThreeClass);
                                expInfo.RemoveAt(w);
                                w -= 1;
                            }
                        }
                    }
                    AllMass = float.Parse(TempRunInfo.scoring.fourmass.AllKimiNumber);
                    break;
            }
            // AllKiller sums AllKillerNumber from all four scoring records, so achievement 23
            // counts kills across every scene.
            float oneMassKiller = float.Parse(TempRunInfo.scoring.onemass.AllKillerNumber);
            float twoMassKiller = float.Parse(TempRunInfo.scoring.twomass.AllKillerNumber);
            float threeMaskKiller = float.Parse(TempRunInfo.scoring.threemass.AllKillerNumber);
            float fourMassKiller = float.Parse(TempRunInfo.scoring.fourmass.AllKillerNumber);
            float AllKiller = oneMassKiller + twoMassKiller + threeMaskKiller + fourMassKiller;
            // Scene-independent achievements, each recorded with UpdateExpRow(1, id) and each
            // needing an activated game: 16 at 100 coins, 17 at 500, 18 at m_distanceRun 10000, 22
            // and 25 at m_playerDist 100000 and 300000, 23 at 10000 total kills, 26 at AllMass
            // 100000, 27 at GoldMass 50000 and 28 at Matchless 5.
            if (!TempRunInfo.isSamsungTest)
            {

                for (int w = 0; w < expInfo.Count; w++)
                {
                    orderKey thisExpInfo = new orderKey();
                    thisExpInfo = expInfo[w];
                    //检查成就1级列表
                    if (int.Parse(thisExpInfo.expId) == 16 && m_coinsCollected >= 100 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 16);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    if (int.Parse(thisExpInfo.expId) == 17 && m_coinsCollected >= 500 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 17);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    if (int.Parse(thisExpInfo.expId) == 18 && m_distanceRun >= 5000 * 2 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 18);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    if (int.Parse(thisExpInfo.expId) == 22 && m_playerDist >= 100000 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 22);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    if (int.Parse(thisExpInfo.expId) == 23 && AllKiller >= 10000 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 23);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    if (int.Parse(thisExpInfo.expId) == 25 && m_playerDist >= 300000 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 25);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    if (int.Parse(thisExpInfo.expId) == 26 && AllMass >= 100000 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 26);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    // GoldMass is read with int.Parse, unlike the float.Parse used for the other
                    // totals.
                    if (int.Parse(thisExpInfo.expId) == 27 && int.Parse(TempRunInfo.scoring.GoldMass) >= 50000 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 27);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    if (int.Parse(thisExpInfo.expId) == 28 && Matchless >= 5 && TempRunInfo.isGameActivate)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 28);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                    // Achievement 31 needs onBeRebornIsBuy set while neither isBeReborn nor
                    // isOpenUseBeborn is set.
                    if (int.Parse(thisExpInfo.expId) == 31 && onBeRebornIsBuy && TempRunInfo.isGameActivate && !isBeReborn && !isOpenUseBeborn)
                    {
                        kmBrandFountion.sandExpOk(thisExpInfo.name, thisExpInfo.type);
                        orderKey thisOneClass = TempRunInfo.UpdateExpRow(1, 31);
                        CompleteExp.Add(thisOneClass);
                        expInfo.RemoveAt(w);
                        w -= 1;
                    }
                  
                }
            }
            // A land mine flips the upward push to -37.5 (150 × -0.25) and raises playerForce to
            // 50.
            if (IsLandMine)
            {
                upForce *= -0.25f;
                playerForce = 50;
            }

            // In an unactivated game, TempRunInfo.saveActivateFile is called with the key
            // "sg_demo_time" at every game over.
            if (!TempRunInfo.isGameActivate) 
            {
                TempRunInfo.saveActivateFile("sg_demo_time");
            }
            // The player object goes back to the pool or is destroyed, depending on its
            // PrefabInfo.
            YYDestroy(m_player);
            // m_playHouseRun is stopped only while it is enabled.
            if (m_playHouseRun.enabled)
            {
                m_playHouseRun.Stop();
            }
            // Destroy all used cells
            DestroyAllCells(false);
            // After the cells are cleared, the pause panel gets the coins, both distances and the
            // rounded distanceTo, then the end-of-run score singleton receives the same values
            // cast to int, which drops any fraction.
            isDidePanelCell.GetComponent<onPausePanelScripte>().onClickPause(m_coinsCollected, m_playerDist, m_distanceRun, distanceTo);

            ScoreEndWeiBo.instance.ShowScoreEndWeiBo((int)m_playerDist, (int)m_distanceRun, (int)m_coinsCollected);

        }
    }

    /// <summary>
    /// True when the cell has a neighbour across its own axis: a North or South cell with an East
    /// or West neighbour, or an East or West cell with a North or South neighbour. Any other
    /// direction value returns false.
    /// </summary>
    private bool isCornerCell(stCell cell)
    {
        if (cell.CellDirection == enCellDir.North || cell.CellDirection == enCellDir.South)
        {
            if (cell.NeighbourE != null || cell.NeighbourW != null)
            {
                return true;
            }
        }

        if (cell.CellDirection == enCellDir.East)
        {

            if (cell.NeighbourN != null || cell.NeighbourS != null)
            {
                return true;
            }

        }
        if (cell.CellDirection == enCellDir.West)
        {

            if (cell.NeighbourN != null || cell.NeighbourS != null)
            {
                return true;
            }

        }
        return false;
    }



    /// <summary>
    /// A non-prop heal (isPorp false) also sets rouEf.isWu; the flag is passed on to
    /// playerBlaod.AddBlood either way.
    /// </summary>
    public void updateAddBlood(bool isPorp)
    {
        if (!isPorp)
        {
            rouEf.isWu = true;
        }
        playerBlaod.AddBlood(isPorp);
    }

    /// <summary>
    /// jiuEf.isWu is set on every call, but anger is only added while the player is not invincible.
    /// </summary>
    public void updateAddAnger()
    {
        jiuEf.isWu = true;
        if (!isInvincible)
        {
            playerBlaod.AddAnger(false);
        }
    }

    /// <summary>
    /// Handles a hit with damage s. While Twinkle is set the call is ignored entirely. Outside the
    /// guide, changeDownBlood(s, false, isNum) decides isDead; in the guide isDead keeps its
    /// previous value.
    /// </summary>
    public void isDuckOverDead(int s,bool isNum)
    {
        if (!Twinkle)
        {
            if (!isNewBieGuide)
            {
                isDead = playerBlaod.changeDownBlood(s, false, isNum);
            }
            
            // Any hit cancels a stumble and resets m_stumble to 1.5.
            isStumble = false;
            m_stumble = 1.5f;
            if (isDead)
            {
                // A fatal hit lifts the player by 0.1 before the ragdoll step.
                m_player.transform.Translate(Vector3.up * 0.1f);

                if (mainSource.enabled)
                {
                    if (isMen)
                    {
                        // Random.Range(0, 10) with ints returns 0 to 9, so 6 to 9 pick m_playDead1
                        // (40%) and 0 to 5 pick m_playDead2 (60%).
                        if (UnityEngine.Random.Range(0, 10) > 5)
                        {
                            mainSource.PlayOneShot(m_playDead1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(m_playDead2, TempRunInfo.SoundVolume);
                        }

                    }
                    else
                    {
                        // Female voices: diaochan has her own clip and every other non-male
                        // character uses the second one.
                        if (playerName == "diaochan")
                        {
                            mainSource.PlayOneShot(w_playDead1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(w_playDead2, TempRunInfo.SoundVolume);
                        }
                    }



                    // An impact sound follows the voice: StoneDead on Bridge cells, BridDead on
                    // every other theme.
                    if (m_playerCell.CellTheme == enCellTheme.Bridge)
                    {
                        mainSource.PlayOneShot(StoneDead, TempRunInfo.SoundVolume);
                    }
                    else
                    {

                        mainSource.PlayOneShot(BridDead, TempRunInfo.SoundVolume);
                    }
                }


                DoRagDoll(true, false, m_splatAudio);

            }
            else
            {
                // A survivable hit plays Injured with InjuredTime 0.7, layers m_houseSong under
                // the injured voice, and starts the blink period.
                isInjured = true;
                InjuredTime = 0.7f;
                m_player.animation.Play("Injured");
                if (mainSource.enabled)
                {
                    mainSource.PlayOneShot(m_houseSong, TempRunInfo.SoundVolume);
                    if (isMen)
                    {
                        if (UnityEngine.Random.Range(0, 10) > 5)
                        {
                            mainSource.PlayOneShot(m_playInjured1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(m_playInjured2, TempRunInfo.SoundVolume);
                        }

                    }
                    else
                    {
                        if (playerName == "diaochan")
                        {
                            mainSource.PlayOneShot(w_playInjured1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(w_playInjured2, TempRunInfo.SoundVolume);
                        }
                    }
                }
                // While Twinkle stays true, this method and isJumpOverDead ignore further hits;
                // CreateChangeInvincible(true) starts the invincibility.
                Twinkle = true;
                CreateChangeInvincible(true);
            }
        }
    }

    /// <summary>
    /// Same flow as isDuckOverDead with damage s, except that a fatal hit sets m_dieReason first
    /// and does not lift the player.
    /// </summary>
    public void isJumpOverDead(int s, bool isNum)
    {
        if (!Twinkle)
        {
            if (!isNewBieGuide)
            {
                isDead = playerBlaod.changeDownBlood(s, false, isNum);
            }
            isStumble = false;
            m_stumble = 1.5f;
            if (isDead)
            {
                m_dieReason = "Don't forget to jump.  Boxes hurt.";
                if (mainSource.enabled)
                {
                    if (isMen)
                    {
                        if (UnityEngine.Random.Range(0, 10) > 5)
                        {
                            mainSource.PlayOneShot(m_playDead1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(m_playDead2, TempRunInfo.SoundVolume);
                        }

                    }
                    else
                    {
                        if (playerName == "diaochan")
                        {
                            mainSource.PlayOneShot(w_playDead1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(w_playDead2, TempRunInfo.SoundVolume);
                        }
                    }


                    if (m_playerCell.CellTheme == enCellTheme.Bridge)
                    {
                        mainSource.PlayOneShot(StoneDead, TempRunInfo.SoundVolume);
                    }
                    else
                    {

                        mainSource.PlayOneShot(BridDead, TempRunInfo.SoundVolume);
                    }
                }
                DoRagDoll(true, false, m_splatAudio);

            }
            else
            {
                isInjured = true;
                InjuredTime = 0.7f;
                m_player.animation.Play("Injured");
                if (mainSource.enabled)
                {
                    mainSource.PlayOneShot(m_houseSong, TempRunInfo.SoundVolume);
                    if (isMen)
                    {
                        if (UnityEngine.Random.Range(0, 10) > 5)
                        {
                            mainSource.PlayOneShot(m_playInjured1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(m_playInjured2, TempRunInfo.SoundVolume);
                        }

                    }
                    else
                    {
                        if (playerName == "diaochan")
                        {
                            mainSource.PlayOneShot(w_playInjured1, TempRunInfo.SoundVolume);
                        }
                        else
                        {
                            mainSource.PlayOneShot(w_playInjured2, TempRunInfo.SoundVolume);
                        }
                    }
                }
                Twinkle = true;
                CreateChangeInvincible(true);
            }
        }
    }
    /// <summary>
    /// Has no Twinkle guard and calls DoRagDoll whatever changeDownBlood(0, true, true) returned;
    /// in the guide isDead is forced true. m_dieReason is written only after DoRagDoll returns.
    /// </summary>
    public void ColiderDead()
    {


        // If the player has touched an obsticle/enemy
        if (!isNewBieGuide)
        {
            isDead = playerBlaod.changeDownBlood(0, true, true);
        }
        else
        {
            isDead = true;
        }
        isStumble = false;
        m_stumble = 1.5f;

        if (mainSource.enabled)
        {
            if (isMen)
            {
                if (UnityEngine.Random.Range(0, 10) > 5)
                {
                    mainSource.PlayOneShot(m_playDead1, TempRunInfo.SoundVolume);
                }
                else
                {
                    mainSource.PlayOneShot(m_playDead2, TempRunInfo.SoundVolume);
                }

            }
            else
            {
                if (playerName == "diaochan")
                {
                    mainSource.PlayOneShot(w_playDead1, TempRunInfo.SoundVolume);
                }
                else
                {
                    mainSource.PlayOneShot(w_playDead2, TempRunInfo.SoundVolume);
                }
            }


            if (m_playerCell.CellTheme == enCellTheme.Bridge)
            {
                mainSource.PlayOneShot(StoneDead, TempRunInfo.SoundVolume);
            }
            else
            {

                mainSource.PlayOneShot(BridDead, TempRunInfo.SoundVolume);
            }
        }

        DoRagDoll(true, false, m_splatAudio);
        m_dieReason = "Did not press the steering.";
        return;
    }

    /// <summary>
    /// isKinematic is set before the isDead check, so the body is frozen even on repeated calls;
    /// everything else runs only while isDead is false.
    /// </summary>
    public void isHalfBrokenDead()
    {
        m_player.rigidbody.isKinematic = true;
        if (!isDead)
        {
            // If the player has touched an obsticle/enemy
            if (!isNewBieGuide)
            {
                isDead = playerBlaod.changeDownBlood(0, true, true);
            }
            else
            {
                isDead = true;
            }
            isStumble = false;
            m_stumble = 1.5f;
            if (mainSource.enabled)
            {
                if (isMen)
                {
                    if (UnityEngine.Random.Range(0, 10) > 5)
                    {
                        mainSource.PlayOneShot(m_playDead1, TempRunInfo.SoundVolume);
                    }
                    else
                    {
                        mainSource.PlayOneShot(m_playDead2, TempRunInfo.SoundVolume);
                    }

                }
                else
                {
                    if (playerName == "diaochan")
                    {
                        mainSource.PlayOneShot(w_playDead1, TempRunInfo.SoundVolume);
                    }
                    else
                    {
                        mainSource.PlayOneShot(w_playDead2, TempRunInfo.SoundVolume);
                    }
                }


                if (m_playerCell.CellTheme == enCellTheme.Bridge)
                {
                    mainSource.PlayOneShot(StoneDead, TempRunInfo.SoundVolume);
                }
                else
                {

                    mainSource.PlayOneShot(BridDead, TempRunInfo.SoundVolume);
                }
            }
            // On a LedgeLeft or LedgeRight cell the clip passed on is m_splatAudio for the Stone
            // theme and m_fallAudio otherwise; every other cell type uses m_splatAudio.
            if (m_playerCell.CellType == enCellType.LedgeLeft || m_playerCell.CellType == enCellType.LedgeRight)
            {
                DoRagDoll(true, false, m_playerCell.CellTheme == enCellTheme.Stone ? m_splatAudio : m_fallAudio);
                m_dieReason = "Watch your footing!  Use the mouse to slide to the side.";
            }
            else
            {
                DoRagDoll(true, false, m_splatAudio);
                m_dieReason = "Swan dive with triple bone-crunch!  (don't forget to jump at the right time...)";
            }

        }

    }

    /// <summary>
    /// Lowers health and plays sounds on every call, but DoRagDoll runs only for the theme, cell
    /// direction and m_playerDirection combinations below; Stone and Bridge are the only themes
    /// handled.
    /// </summary>
    public void DeadTurnLeftAndRight()
    {
        // If the player has touched an obsticle/enemy
        if (!isNewBieGuide)
        {
            isDead = playerBlaod.changeDownBlood(0, true, true);
        }
        else
        {
            isDead = true;
        }
        isStumble = false;
        m_stumble = 1.5f;
        if (mainSource.enabled)
        {
            if (isMen)
            {
                if (UnityEngine.Random.Range(0, 10) > 5)
                {
                    mainSource.PlayOneShot(m_playDead1, TempRunInfo.SoundVolume);
                }
                else
                {
                    mainSource.PlayOneShot(m_playDead2, TempRunInfo.SoundVolume);
                }

            }
            else
            {
                if (playerName == "diaochan")
                {
                    mainSource.PlayOneShot(w_playDead1, TempRunInfo.SoundVolume);
                }
                else
                {
                    mainSource.PlayOneShot(w_playDead2, TempRunInfo.SoundVolume);
                }
            }

            // The second sound depends on the scene: m_InWeaterDead in scenes 1 and 3, StoneDead
            // otherwise.
            if (ScenesId == 1 || ScenesId == 3)
            {
                mainSource.PlayOneShot(m_InWeaterDead, TempRunInfo.SoundVolume);
            }
            else
            {
                mainSource.PlayOneShot(StoneDead, TempRunInfo.SoundVolume);
            }
        }
        switch (m_playerCell.CellTheme)
        {
            case enCellTheme.Stone:
                // On Stone, the four combined directions always end the run, as does each single
                // direction paired with the m_playerDirection listed after it.
                if (m_playerCell.CellDirection == enCellDir.EastWest || m_playerCell.CellDirection == enCellDir.NorthSouth || m_playerCell.CellDirection == enCellDir.SouthNorth || m_playerCell.CellDirection == enCellDir.WestEast)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                if (m_playerCell.CellDirection == enCellDir.East && m_playerDirection == enCellDir.South)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                if (m_playerCell.CellDirection == enCellDir.West && m_playerDirection == enCellDir.North)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                if (m_playerCell.CellDirection == enCellDir.South && m_playerDirection == enCellDir.West)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                if (m_playerCell.CellDirection == enCellDir.North && m_playerDirection == enCellDir.East)
                {
                    DoRagDoll(true, false, m_splatAudio);
                    m_dieReason = "Did not press the steering.";
                }
                
                break;
            // Bridge uses a different set of four direction pairs and has no combined-direction
            // case.
            case enCellTheme.Bridge:
                if (m_playerCell.CellDirection == enCellDir.East && m_playerDirection == enCellDir.North)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                if (m_playerCell.CellDirection == enCellDir.South && m_playerDirection == enCellDir.East)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                if (m_playerCell.CellDirection == enCellDir.West && m_playerDirection == enCellDir.South)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                if (m_playerCell.CellDirection == enCellDir.North && m_playerDirection == enCellDir.West)
                {
                    DoRagDoll(true, false, m_splatAudio);

                    m_dieReason = "Did not press the steering.";
                }
                break;
        }
    }
}
