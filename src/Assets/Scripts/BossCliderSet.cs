/*
 * Runs one boss encounter: LateUpdate does work only while csTempleRun's isPlayGameControl is
 * false or isNotUseBeborn is true. Once BossBattleStater and the encounter flag are both set, it
 * counts time, plays the attack and run animations, and moves the spawned attack objects along the
 * boss's facing. CreateAttack spawns the shots in front of the boss and sets the wait before the
 * next attack. OnTriggerEnter counts hits from the player's kill objects, which either start an
 * injured blink or kill the boss. The fight ends when the boss timer reaches 45 seconds, and death
 * sets the timer straight to 45. BossId picks speeds, odds and extra meshes, and Start must find
 * the named child objects before LateUpdate runs.
 */
using UnityEngine;
public class BossCliderSet : MonoBehaviour
{
    public bool BossBattleStater;//是否开始boss战
    public enum enCellDir
    {
        North = 0,
        East = 1,
        West = 2,
        South = 3,
    }
    /// <summary>
    /// Read as 1 = fire toward -z (yaw 0), 2 = +z (yaw 180), 3 = -x (yaw 90), 4 = +x (yaw 270) by
    /// both CreateAttack and the projectile movement; any other value spawns at the boss with yaw 0
    /// and leaves the shots unmoved.
    /// </summary>
    public int bossDirection = 1;//boos朝向
    public GameObject BossAttack;//单次攻击的物体
    public GameObject AttackObjectCell;//单次攻击
    private GameObject freTempleRun;
    private bool isCreateAttack;//是否生成攻击
    public GameObject AttackObjectAll;//全方位攻击
    private float BattleTime;//战斗计时
    /// <summary>
    /// Seconds the boss waits between attacks. It starts at 3, and CreateAttack then sets it to 2-4
    /// for BossId 1, 2-3 for BossIds 2 to 4, or 2 for other ids, because the integer Random.Range
    /// excludes its maximum.
    /// </summary>
    private int BossAttackTime = 3;//boss攻击时间
 
    /// <summary>
    /// When true, every animation change is mirrored on ThreeBoss and each shot is shifted 0.6
    /// sideways. OnTriggerEnter also updates bloodplayTwo, which only Start's BossId 3 branch
    /// assigns, so this flag needs BossId 3.
    /// </summary>
    public bool isTwoBoss = false;//是否2个boss
    public GameObject ThreeBoss;//第三方boss
    private GameObject AttackObject;//攻击物体;
    private GameObject AttackObjectTwo;//攻击物体;
    private GameObject AttackObjectThree;//攻击物体;
 
    SkinnedMeshRenderer playMeshReader;
    SkinnedMeshRenderer playMeshReaderTwo;
    SkinnedMeshRenderer playMeshReader1;
    SkinnedMeshRenderer playMeshReaderTwo1;
    public bool BossIsDead;//isDead
    private float BossBattleTime;//战斗计时
    private float BossYlor;//boss动画播放一次
 
    private float attackTime;//攻击时间
 
    private bool isStatePlayTime;
 
    private float InjuredTime;
 
    private bool InjuredStateTime;
 
    private bool isPlayIngAttack;
    /// <summary>
    /// false means a single-lane shot (AttackObjectCell); true means the all-direction object
    /// (AttackObjectAll). It is chosen once at the start of each attack animation.
    /// </summary>
    private bool isAllOrCell;
    private DigitalCreateDigital digital;
    public int BossId;
    GameObject m_playerReader;
    GameObject m_PlayerReadTwo;
    GameObject m_playerReader1;
    GameObject m_PlayerReadTwo2;
    bool Twinkle;//开始闪烁
    /// <summary>
    /// Hits left before death. Start copies it into the blood bars, so set it before Start; 6 means
    /// five injured hits and death on the sixth.
    /// </summary>
    public int myBossBlood = 6;//boss的血;
    /// <summary>
    /// Blink length in seconds. It counts down while Twinkle is set and is put back to 2 when the
    /// blink ends.
    /// </summary>
    float TwinkleTime = 2.0f;
    float swinkTime;
    /// <summary>
    /// The renderers toggle each time more than 0.08 s has built up, so a 2 s blink gives at most
    /// about 25 toggles.
    /// </summary>
    float swinkTimeTrue = 0.08f;
    bool changeShard;
    bool isContinuousAttacke;//是否连续攻击
    /// <summary>
    /// Delay before BossId 4's follow-up shot. CreateAttack sets it to 0.2-0.6 s, and it goes back
    /// to 0.4 after the shot fires.
    /// </summary>
    float ContinuousAttackeTime = 0.4f;
    /// <summary>
    /// Set when the last shot was single-lane. The movement code then picks the faster speed of the
    /// pair for the current BossId.
    /// </summary>
    private bool isDan;
    private bool isStop;
    csTempleRun freTemp;
    public GameObject BossBlood;
    bossBloodPlay bloodplay;
    bossBloodPlay bloodplayTwo;
    SkinnedMeshRenderer m_BossReaderWeapons;//碰触渲染
    SkinnedMeshRenderer m_BossReaderWeaponsTwo;//碰触渲染
    public GameObject BossWeapons;
    public GameObject BossWeaponTwo;
    void Start()
    {
        // Both lookups need objects with these exact names in the scene; if one is missing, the
        // GetComponent call on null throws.
        freTempleRun = GameObject.Find("prefab_TempleRun");
        freTemp = (csTempleRun)(freTempleRun.GetComponent(typeof(csTempleRun)));
        bloodplay = (bossBloodPlay)(BossBlood.GetComponent(typeof(bossBloodPlay)));
        bloodplay.UnderAttack = myBossBlood;
        // The inspector value is replaced by the child named BossWeapon; its renderer blinks with
        // the body.
        BossWeapons = transform.Find("BossWeapon").gameObject;
        digital = (DigitalCreateDigital)GameObject.Find("createDigital").GetComponent(typeof(DigitalCreateDigital));
        BossYlor = this.transform.position.y;
        m_playerReader = transform.Find("polySurface36").gameObject;
        playMeshReader = (SkinnedMeshRenderer)(m_playerReader.GetComponent(typeof(SkinnedMeshRenderer)));
        m_BossReaderWeapons = (SkinnedMeshRenderer)(BossWeapons.GetComponent(typeof(SkinnedMeshRenderer)));
        // BossId 3 also wires ThreeBoss's body meshes, its weapon and a second blood bar, while
        // BossId 2 only adds a second body mesh. The blink code uses exactly these ids, so the
        // matching child names must exist.
        if (BossId == 3)
        {
            m_PlayerReadTwo = transform.Find("polySurface35").gameObject;
            playMeshReaderTwo = (SkinnedMeshRenderer)(m_PlayerReadTwo.GetComponent(typeof(SkinnedMeshRenderer)));

            m_playerReader1 = ThreeBoss.transform.Find("polySurface36").gameObject;
            playMeshReader1 = (SkinnedMeshRenderer)(m_playerReader1.GetComponent(typeof(SkinnedMeshRenderer)));

            m_PlayerReadTwo2 = ThreeBoss.transform.Find("polySurface35").gameObject;

            BossWeaponTwo = ThreeBoss.transform.Find("BossWeapon").gameObject;
            m_BossReaderWeaponsTwo = (SkinnedMeshRenderer)(BossWeaponTwo.GetComponent(typeof(SkinnedMeshRenderer)));

            playMeshReaderTwo1 = (SkinnedMeshRenderer)(m_PlayerReadTwo2.GetComponent(typeof(SkinnedMeshRenderer)));

            GameObject BossBloodB = ThreeBoss.transform.Find("BossBlood").gameObject;
            bloodplayTwo = (bossBloodPlay)(BossBloodB.GetComponent(typeof(bossBloodPlay)));
            bloodplayTwo.UnderAttack = myBossBlood;




        }
        else if (BossId == 2)
        {
            m_PlayerReadTwo = transform.Find("polySurface35").gameObject;
            playMeshReaderTwo = (SkinnedMeshRenderer)(m_PlayerReadTwo.GetComponent(typeof(SkinnedMeshRenderer)));
        }
       
    }

    void LateUpdate()
    {

        if (freTemp.isPlayGameControl == false || freTemp.isNotUseBeborn == true)
        {
            if (freTemp.isNotUseBeborn == true)
            {
                // Forcing the timer to 45 makes the end-of-fight check below fire on the next
                // frame that the battle branch runs.
                BossBattleTime = 45.0f;
            }
            // isStop makes the run animation play once on entering this state; the else branch
            // stops the animations once on leaving it.
            if (isStop != true)
            {
                transform.animation.Play("run");
                if (isTwoBoss == true)
                {
                    ThreeBoss.transform.animation.Play("run");
                }
                isStop = true;
            }

            if (BossBattleStater == true && freTemp.isEncountOpenStartBoss == true)
            {
                BattleTime += Time.deltaTime;//绘画时间
                BossBattleTime += Time.deltaTime;//boss时间
                // BattleTime stays above BossAttackTime until the reset at 1.8 s, so this block
                // runs every frame of the attack. The isStatePlayTime guard below limits the
                // attack-type roll to its first frame.
                if (BattleTime > BossAttackTime && BossIsDead == false)//攻击时间
                {

                    if (isStatePlayTime == false)
                    {
                        if (BossId != 4)
                        {
                            // Random.Range(0, 10) yields 0-9, so bosses other than 4 pick a
                            // single-lane shot 8 times in 10. Boss 4 picks the all-direction
                            // attack 4 times in 10.
                            if (Random.Range(0, 10) < 8)
                            {
                                isAllOrCell = false;
                            }
                            else
                            {
                                isAllOrCell = true;
                            }
                        }
                    }
                    if (isStatePlayTime == false)
                    {
                        if (BossId == 4)
                        {
                            if (Random.Range(0, 10) < 4)
                            {
                                isAllOrCell = true;
                            }
                            else
                            {
                                isAllOrCell = false;
                            }

                        }
                    }
                    if (BossId == 4)
                    {
                        if (isAllOrCell == false)
                        {
                            transform.animation.Play("myBossBattle");
                        }
                        else
                        {
                            transform.animation.Play("myBossBattle2");
                        }
                    }
                    else
                    {
                        transform.animation.Play("myBossBattle");
                    }

                    if (isTwoBoss == true)
                    {
                        ThreeBoss.transform.animation.Play("myBossBattle");
                    }

                    isStatePlayTime = true;
                }
                if (isStatePlayTime == true)
                {

                    // Attack timeline: the shot spawns once at 1.2 s, and at 1.8 s the boss
                    // returns to run and all counters reset. With BossAttackTime 3, a shot fires
                    // about 4.2 s into the cycle and the next wait starts at about 4.8 s.
                    attackTime += Time.deltaTime;
                    if (attackTime > 1.2f && isPlayIngAttack == false && BossIsDead == false)//攻击
                    {
                        isPlayIngAttack = true;
                        // Cleared before CreateAttack, which sets it again once the new shot
                        // exists.
                        isCreateAttack = false;

                        CreateAttack(false);//不是连续攻击

                    }

                    if (attackTime > 1.8f && BossIsDead == false)
                    {
                        transform.animation.Play("run");
                        if (isTwoBoss == true)
                        {
                            ThreeBoss.transform.animation.Play("run");
                        }
                        attackTime = 0f;
                        BattleTime = 0;
                        isStatePlayTime = false;
                        isPlayIngAttack = false;
                    }
                }

                if (isContinuousAttacke == true)
                {
                    // Counts down the follow-up shot that CreateAttack schedules for BossId 4; it
                    // fires once, then the flag clears.
                    ContinuousAttackeTime -= Time.deltaTime;
                    if (ContinuousAttackeTime < 0)
                    {
                        isContinuousAttacke = false;

                        CreateAttack(true);//连续攻击

                        ContinuousAttackeTime = 0.4f;
                    }


                }



                //受伤
                if (InjuredStateTime == true && isStatePlayTime == false && BossIsDead == false)
                {
                    // The injured timer only advances while no attack animation runs. An attack
                    // that starts mid-injury goes through the else branch, which cancels the
                    // injured state outright.
                    InjuredTime += Time.deltaTime;
                }
                else
                {
                    InjuredTime = 0.0f;
                    InjuredStateTime = false; ;
                }

                // Half a second after a hit, the boss (and ThreeBoss) goes back to running.
                if (InjuredTime > 0.5f && BossIsDead == false)
                {
                    transform.animation.Play("run");
                    if (isTwoBoss == true)
                    {
                        ThreeBoss.transform.animation.Play("run");
                    }
                    InjuredTime = 0.0f;
                    InjuredStateTime = false; ;
                }


                // After 45 s of boss time, or at once after death or isNotUseBeborn, csTempleRun
                // removes the boss props and switches the camera, and this boss stops counting.
                if (BossBattleTime >= 45.0f)
                {
                    freTemp.DestryBossPorp();
                    freTemp.isBossBattleChangeCamera = true;
                    BossBattleStater = false;
                }

            }


            // Shots keep moving even after BossBattleStater clears, for as long as either object
            // exists. The Unity null test also treats destroyed objects as null, so the flag drops
            // once both are gone.
            if (isCreateAttack == true)
            {
                if (AttackObject != null || AttackObjectTwo != null)
                {
                    // Units per second by BossId, as single-lane / all-direction: 1 is 4 / 3, 2 is
                    // 5.5 / 4, 3 is 5.5 / 5, 4 is 6.5 / 5, and any other id is 3.
                    float BossMoveSpeed = 3.0f;
                    if (BossId == 1)
                    {
                        if (isDan == true)
                        {
                            BossMoveSpeed = 4.0f;
                        }
                        else
                        {
                            BossMoveSpeed = 3.0f;
                        }
                    }
                    else if (BossId == 2)
                    {
                        if (isDan == true)
                        {
                            BossMoveSpeed = 5.5f;
                        }
                        else
                        {
                            BossMoveSpeed = 4.0f;

                        }
                    }

                    else if (BossId == 3)
                    {
                        if (isDan == true)
                        {
                            BossMoveSpeed = 5.5f;
                        }
                        else
                        {
                            BossMoveSpeed = 5.0f;

                        }
                    }
                    else if (BossId == 4)
                    {
                        if (isDan == true)
                        {
                            BossMoveSpeed = 6.5f;
                        }
                        else
                        {
                            BossMoveSpeed = 5.0f;

                        }
                    }

                    if (AttackObject != null)
                    {

                        // Each frame the shot moves speed × deltaTime along one world axis; at 5.5
                        // units/s and 60 fps that is about 0.092 units. The current bossDirection
                        // is read every frame, not the one in effect at spawn.
                        switch (bossDirection)
                        {
                            case 1://向z负方向飞行
                                Vector3 m_position = AttackObject.transform.position;
                                m_position.z -= BossMoveSpeed * Time.deltaTime;
                                AttackObject.transform.position = m_position;
                                break;
                            case 2://向z正方向飞行
                                Vector3 m_position2 = AttackObject.transform.position;
                                m_position2.z += BossMoveSpeed * Time.deltaTime;
                                AttackObject.transform.position = m_position2;
                                break;
                            case 3://向x负方向飞行

                                Vector3 m_position3 = AttackObject.transform.position;
                                m_position3.x -= BossMoveSpeed * Time.deltaTime;
                                AttackObject.transform.position = m_position3;
                                break;
                            case 4://向x正方向飞行

                                Vector3 m_position4 = AttackObject.transform.position;
                                m_position4.x += BossMoveSpeed * Time.deltaTime;
                                AttackObject.transform.position = m_position4;
                                break;
                        }

                    }


                    if (AttackObjectTwo != null)
                    {

                        switch (bossDirection)
                        {
                            case 1://向z负方向飞行

                                Vector3 m_position = AttackObjectTwo.transform.position;
                                m_position.z -= BossMoveSpeed * Time.deltaTime;
                                AttackObjectTwo.transform.position = m_position;
                                break;
                            case 2://向z正方向飞行

                                Vector3 m_position2 = AttackObjectTwo.transform.position;
                                m_position2.z += BossMoveSpeed * Time.deltaTime;
                                AttackObjectTwo.transform.position = m_position2;
                                break;
                            case 3://向x负方向飞行

                                Vector3 m_position3 = AttackObjectTwo.transform.position;
                                m_position3.x -= BossMoveSpeed * Time.deltaTime;
                                AttackObjectTwo.transform.position = m_position3;
                                break;
                            case 4://向x正方向飞行

                                Vector3 m_position4 = AttackObjectTwo.transform.position;
                                m_position4.x += BossMoveSpeed * Time.deltaTime;
                                AttackObjectTwo.transform.position = m_position4;
                                break;
                        }


                    }


                }
                else
                {
                    isCreateAttack = false;
                }
            }






            // While blinking, the boss renderers flip between hidden and shown, and when the 2 s
            // run out they are forced visible so the boss never stays hidden.
            if (Twinkle == true)//闪烁状态
            {
                TwinkleTime -= Time.deltaTime;
                swinkTime += Time.deltaTime;

                if (swinkTime > swinkTimeTrue)
                {
                    if (changeShard == false)
                    {
                        // BossId 2 also hides the second body mesh; BossId 3 additionally hides
                        // ThreeBoss's two meshes and weapon.
                        playMeshReader.enabled = false;

                        m_BossReaderWeapons.enabled = false;

                        if (BossId == 2)
                        {
                            playMeshReaderTwo.enabled = false;
                        }
                        else if (BossId == 3)
                        {
                            playMeshReaderTwo.enabled = false;
                            m_BossReaderWeaponsTwo.enabled = false;
                            playMeshReader1.enabled = false;
                            playMeshReaderTwo1.enabled = false;

                        }


                        changeShard = true;
                    }
                    else
                    {
                        playMeshReader.enabled = true;

                        m_BossReaderWeapons.enabled = true;

                        if (BossId == 2)
                        {
                            playMeshReaderTwo.enabled = true;
                        }
                        else if (BossId == 3)
                        {
                            playMeshReaderTwo.enabled = true;
                            m_BossReaderWeaponsTwo.enabled = true;
                            playMeshReader1.enabled = true;
                            playMeshReaderTwo1.enabled = true;

                        }
                        changeShard = false;
                    }
                    swinkTime = 0;
                }


                if (TwinkleTime <= 0.0f)
                {
                    Twinkle = false;

                    playMeshReader.enabled = true;

                    m_BossReaderWeapons.enabled = true;


                    if (BossId == 2)
                    {
                        playMeshReaderTwo.enabled = true;
                    }
                    else if (BossId == 3)
                    {
                        playMeshReaderTwo.enabled = true;
                        m_BossReaderWeaponsTwo.enabled = true;
                        playMeshReader1.enabled = true;
                        playMeshReaderTwo1.enabled = true;

                    }

                    TwinkleTime = 2.0f;
                }
            }
        }
        else
        {
            // Runs once when the controlling condition turns off, freezing both bosses' animations
            // until it holds again.
            if (isStop == true)
            {

                transform.animation.Stop();

                if (isTwoBoss == true)
                {
                    ThreeBoss.transform.animation.Stop();
                }
                isStop = false;
            }

        }



    }


    /// <summary>
    /// Spawn point: 1.5 units ahead of the boss along its facing, shifted 0.6 to the side when
    /// there are two bosses, and rotated to the yaw that bossDirection maps to.
    /// </summary>
    public void CreateAttack(bool isCon)//生成攻击
    {
        Vector3 Pos = this.transform.position;
        float jiaodu = 0;
        if (bossDirection == 1)
        {
            Pos.z -= 1.50f;
            jiaodu = 0;
            if (isTwoBoss == true)
            {
                Pos.x -= 0.6f;
            }
        }
        else if (bossDirection == 2)
        {
            Pos.z += 1.50f;
            if (isTwoBoss == true)
            {
                Pos.x += 0.6f;
            }
            jiaodu = 180;
        }
        else if (bossDirection == 3)
        {
            Pos.x -= 1.50f;
            if (isTwoBoss == true)
            {
                Pos.z += 0.6f;
            }
            jiaodu = 90;
        }
        else if (bossDirection == 4)
        {
            Pos.x += 1.50f;
            if (isTwoBoss == true)
            {
                Pos.z -= 0.6f;
            }
            jiaodu = 270;
        }

        Vector3 newPos = Vector3.zero;

        // A follow-up shot (isCon) starts from the boss's own position rather than the point ahead
        // of it.
        if (isCon == true)
        {
            newPos = this.transform.position;
        }
        else
        {
            newPos = Pos;
        }

        // Every follow-up goes down the single-lane path, whatever isAllOrCell holds.
        if (isAllOrCell == false || isCon == true)
        {
            // ramd picks the lane across the facing axis: 0 is -0.87, 1 is the centre, 2 is +0.87.
            // For directions 1 and 2 the axis is x, otherwise z.
            int ramd = Random.Range(0, 3);



            switch (ramd)
            {
                case 0:
                    if (bossDirection == 1 || bossDirection == 2)
                    {
                        Pos.x -= 0.87f;
                    }
                    else
                    {
                        Pos.z -= 0.87f;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    if (bossDirection == 1 || bossDirection == 2)
                    {
                        Pos.x += 0.87f;
                    }
                    else
                    {
                        Pos.z += 0.87f;
                    }

                    break;

            }
            BossAttack = AttackObjectCell;
            isDan = true;
            // Chance of an extra shot in a second lane: BossId 2 needs 7-9 (3 in 10) and BossId 3
            // needs 6-9 (4 in 10), and follow-ups always get one. Short-circuit evaluation draws a
            // random number only for the matching id.
            if ((BossId == 2 && Random.Range(0, 10) > 6) || (BossId == 3 && Random.Range(0, 10) > 5) || isCon == true)

            {
                // The second lane is taken from the unshifted base so it never matches the first.
                // ramd 0 gives +0.87 4 times in 10, else the centre; ramd 1 gives +0.87 or -0.87;
                // ramd 2 gives -0.87 4 times in 10, else the centre.
                if (ramd == 0)
                {
                    if (Random.Range(0, 10) > 5)
                    {
                        
                       
                        if (bossDirection == 1 || bossDirection == 2)
                        {
                            newPos.x += 0.87f;
                        }
                        else
                        {
                            newPos.z += 0.87f;
                        }
                    }
                }
                else if (ramd == 1)
                {
                    if (Random.Range(0, 10) > 5)
                    {

                        if (bossDirection == 1 || bossDirection == 2)
                        {
                            newPos.x += 0.87f;
                        }
                        else
                        {
                            newPos.z += 0.87f;
                        }
                    }
                    else
                    {

                        if (bossDirection == 1 || bossDirection == 2)
                        {
                            newPos.x -= 0.87f;
                        }
                        else
                        {
                            newPos.z -= 0.87f;
                        }
                    }
                }
                else if (ramd == 2)
                {
                    if (Random.Range(0, 10) > 5)
                    {
                        if (bossDirection == 1 || bossDirection == 2)
                        {
                            newPos.x -= 0.87f;
                        }
                        else
                        {
                            newPos.z -= 0.87f;
                        }
                    }
                }
                newPos.y += 0.2f;
                AttackObjectTwo = (GameObject)Instantiate(BossAttack, newPos, Quaternion.Euler(0, jiaodu, 0));
            } 
            else if (BossId == 4 && Random.Range(0, 10) > 4 && isCon == false)
            {
                ContinuousAttackeTime = Random.Range(0.2f, 0.6f);
                isContinuousAttacke = true;
            }
            // A follow-up ends here: it spawns only the second-lane object, resets the wait to 3 s
            // and never instantiates at Pos.
            if (isCon == true)
            {
                BossAttackTime = 3;
                isCreateAttack = true;
                return;
            }


        }
        else
        {
            // The all-direction attack uses the centred point ahead and the slower speed.
            BossAttack = AttackObjectAll;
            isDan = false;
        }
        // Shots are lifted 0.2 above the boss's origin.
        Pos.y += 0.2f;
        AttackObject = (GameObject)Instantiate(BossAttack, Pos, Quaternion.Euler(0, jiaodu, 0));


        // Picks the wait before the next attack, as described for BossAttackTime.
        int ptime = 2;
        if (BossId == 1)
        {
            ptime = Random.Range(2, 5);
        }
        else if (BossId == 2)
        {
            ptime = Random.Range(2, 4);
        }
        else if (BossId == 3)
        {
            ptime = Random.Range(2, 4);
        }
        else if (BossId == 4)
        {
            ptime = Random.Range(2, 4);
        }
        BossAttackTime = ptime;
        isCreateAttack = true;
    }

    void OnTriggerEnter(Collider myCollision)//进入碰撞
    {
        // Only clones of these two named prefabs count as hits, and each one is destroyed on
        // contact so it counts once.
        if (myCollision.gameObject.name == "isBattleKillBossForword(Clone)" || myCollision.gameObject.name == "isBattleKillBossLeft(Clone)")
        {
            Destroy(myCollision.gameObject);
            myBossBlood--;
            bloodplay.UpdateBossBlood();
            if (isTwoBoss == true)
            {
                bloodplayTwo.UpdateBossBlood();
            }
            // On death, gravity and the collider are turned off so no more hits land. BossIsDead
            // halts attacks and the injured return, and the timer set to 45 ends the fight on the
            // next battle frame.
            if (myBossBlood <= 0)
            {
                transform.rigidbody.useGravity = false;
                this.transform.collider.enabled = false;
                transform.animation.Play("myDide");

                if (isTwoBoss == true)
                {
                    ThreeBoss.transform.animation.Play("myDide");
                    ThreeBoss.transform.rigidbody.useGravity = false;
                    ThreeBoss.transform.collider.enabled = false;

                }

                BossBattleTime = 45.0f;
                freTemp.isBossKiller = true;
                BossIsDead = true;
            }
            else
            {
                transform.animation.Play("Injured");
                if (isTwoBoss == true)
                {
                    ThreeBoss.transform.animation.Play("Injured");
                }
                // A surviving hit starts the 2 s blink and the 0.5 s injured pose, and clears the
                // two battle flags on csTempleRun.
                Twinkle = true;

                InjuredStateTime = true;


                freTemp.BattleBoss = false;
                freTemp.stateBattleBossKill = false;
            }
        }


    }

}
