/*
 * Decorates one track cell with scenery objects chosen at random from prefabs under levelName, and
 * appends every spawned object to the cell's m_deco list. CreateScenery first rolls about a
 * one-in-five chance to try an arch over the path. When that roll fails, or the arch step places
 * nothing, it puts one side decoration beside the cell: stones or floating wood, or a single stone
 * in scene 2. Outside scene 2 it then adds a monument (rock, column, tree or ruin) farther out.
 * Positions and rotations come from the cell's direction, which of its four neighbour links are
 * set, and per-scene spacing read from ScenesId. Several early returns end the whole method, so a
 * return in an earlier step also drops the later decorations for that cell, and boss battles get
 * nothing.
 */
using System.Xml.Serialization;
using UnityEngine;

public partial class csTempleRun : MonoBehaviour
{
    /// <summary>
    /// Expects a cell whose direction, theme, type and neighbour links are already set. Besides
    /// those it reads the shared fields ScenesId, isBossBattle, isCreateStateChangeSeeCell,
    /// levelName, m_tileBaseHeightRuin and m_cellSpacing. Its only write to the cell is appending
    /// new objects to m_deco.
    /// </summary>
    private void CreateScenery(stCell cell)
    {
        // Scene 4 cells receive no scenery of any kind.
        if (ScenesId == 4) return;

        if (m_cells.IndexOf(cell) == m_cells.Count) return;


        // Set by the arch step when a placement is found. It also decides whether the side
        // decoration runs, so it must start false for cells that skip the arch step entirely.
        bool istrueGroundObject = false;

        // Random.Range with float arguments includes both ends, so this is true for roughly one
        // cell in five. Only those cells try for an arch.
        bool isAboveGround = UnityEngine.Random.Range(0.0f, 1.0f) > 0.8f;


        // Every placement step sits inside this block, so a boss battle leaves the cell with no
        // decoration at all.
        if (!isBossBattle)
        {
            if (isAboveGround)
            {

                // The default facing follows the running axis: 0 degrees for North/South cells and
                // 90 for East/West. In scenes 2 and 3 the neighbour branches below may overwrite
                // it.
                Quaternion transformRotation = Quaternion.identity;

                if ((cell.CellDirection == enCellDir.North) || (cell.CellDirection == enCellDir.South))
                {
                    transformRotation = Quaternion.Euler(0, 0f, 0);
                }
                if ((cell.CellDirection == enCellDir.East) || (cell.CellDirection == enCellDir.West))
                {
                    transformRotation = Quaternion.Euler(0, 90f, 0);
                }


                // Starts at the cell centre with height m_tileBaseHeightRuin. Scene 2 grass cells
                // replace that height with -0.82 below.
                Vector3 archPos = cell.CellPosition;

                archPos.y = m_tileBaseHeightRuin;





                // center
                int centerSpacing = 0;
                // Every scene that gets this far uses a 5-unit offset. The branches differ only in
                // the scene 2 grass height.
                if ((ScenesId == 1) || (ScenesId == 4))
                {
                    centerSpacing = 5;
                }
                else if (ScenesId == 2)
                {
                    if (cell.CellTheme == enCellTheme.Grass)
                    {
                        centerSpacing = 5;
                        archPos.y = -0.82f;
                    }
                    else
                    {
                        centerSpacing = 5;
                    }
                }
                else if (ScenesId == 3)
                {
                    centerSpacing = 5;
                }


                // Offsets are added once per non-null neighbour, so they accumulate when several
                // links are set, and the last matching branch's rotation wins. Example: a North
                // cell with NeighbourS (else branch) and NeighbourW both set moves x by -5 and
                // then -5, and z by +5, ending at x - 10, z + 5.
                switch (cell.CellDirection)
                {
                    case enCellDir.North:
                        // The neighbour opposite the cell direction is the only one that gets a
                        // random side. If the roll exceeds 0.5 and isCreateStateChangeSeeCell is
                        // false the arch moves +x, otherwise -x. A state-change cell therefore
                        // always takes the -x side.
                        if (cell.NeighbourS != null)
                        {
                            istrueGroundObject = true;

                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {

                                archPos.x += centerSpacing;
                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 0f, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 0f, 0);
                                }

                            }
                            else
                            {

                                archPos.x -= centerSpacing;
                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 180, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 0f, 0);
                                }
                            }

                        }
                        // Side neighbours shift the arch diagonally, here 5 toward -x and 5 toward
                        // +z. It faces 180 in scene 2 and 90 in scene 3.
                        if (cell.NeighbourW != null)
                        {
                            archPos.x -= centerSpacing;
                            archPos.z += centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 180, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }

                        // The mirror of the west case: 5 toward +x and 5 toward +z, facing 0 in
                        // scene 2 and 90 in scene 3.
                        if (cell.NeighbourE != null)
                        {
                            archPos.x += centerSpacing;
                            archPos.z += centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 0, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }

                        break;

                    // East cells use the same scheme on the z axis. NeighbourW picks -z (facing 90
                    // in scene 2) or +z (facing 270). State-change cells always get +z.
                    case enCellDir.East:
                        if (cell.NeighbourW != null)
                        {
                            istrueGroundObject = true;
                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {
                                archPos.z -= centerSpacing;
                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 90, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 90, 0);
                                }
                            }
                            else
                            {

                                archPos.z += centerSpacing;

                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 270, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 90, 0);
                                }
                            }
                        }

                        // NeighbourS shifts the arch to x + 5, z - 5, and NeighbourN shifts it to
                        // x + 5, z + 5. Scene 3 keeps 90 in every East branch.
                        if (cell.NeighbourS != null)
                        {
                            archPos.x += centerSpacing;
                            archPos.z -= centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }
                        if (cell.NeighbourN != null)
                        {
                            archPos.x += centerSpacing;
                            archPos.z += centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 270, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }


                        break;

                    // West cells mirror East: NeighbourE picks +z (270 in scene 2) or -z (90).
                    // NeighbourS and NeighbourN both move 5 toward -x, plus -z or +z respectively.
                    case enCellDir.West:
                        if (cell.NeighbourE != null)
                        {
                            istrueGroundObject = true;
                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {
                                archPos.z += centerSpacing;
                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 270, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 90, 0);
                                }
                            }
                            else
                            {
                                archPos.z -= centerSpacing;
                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 90, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 90, 0);
                                }
                            }
                        }
                        if (cell.NeighbourS != null)
                        {
                            archPos.x -= centerSpacing;
                            archPos.z -= centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 180, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }
                        if (cell.NeighbourN != null)
                        {
                            archPos.x -= centerSpacing;
                            archPos.z += centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 270, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }
                        break;


                    // South cells mirror North: NeighbourN picks -x (180 in scene 2) or +x (0).
                    // NeighbourE moves to x + 5, z - 5, and NeighbourW moves to x - 5, z - 5.
                    case enCellDir.South:
                        if (cell.NeighbourN != null)
                        {
                            istrueGroundObject = true;
                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {

                                archPos.x -= centerSpacing;
                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 180, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 0, 0);
                                }

                            }
                            else
                            {

                                archPos.x += centerSpacing;
                                if (ScenesId == 2)
                                {
                                    transformRotation = Quaternion.Euler(0, 0, 0);
                                }
                                else if (ScenesId == 3)
                                {
                                    transformRotation = Quaternion.Euler(0, 0, 0);
                                }
                            }
                        }
                        if (cell.NeighbourE != null)
                        {
                            archPos.x += centerSpacing;
                            archPos.z -= centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 0, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }
                        if (cell.NeighbourW != null)
                        {
                            archPos.x -= centerSpacing;
                            archPos.z -= centerSpacing;
                            if (ScenesId == 2)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            else if (ScenesId == 3)
                            {
                                transformRotation = Quaternion.Euler(0, 90, 0);
                            }
                            istrueGroundObject = true;
                        }
                        break;
                }

                // In scene 3 an arch is refused on grass cells that are jump or duck obstacles,
                // turns or ledges, even if a neighbour branch set the flag.
                if (ScenesId == 3)
                {
                    if (cell.CellTheme == enCellTheme.Grass)
                    {
                        if ((cell.CellType == enCellType.JumpObstacle)
                            ||
                            (cell.CellType == enCellType.TurnLeft)
                            ||
                            (cell.CellType == enCellType.TurnRight)
                            ||
                            (cell.CellType == enCellType.DuckObstacle)
                            ||
                            (cell.CellType == enCellType.LedgeLeft)
                            ||
                            (cell.CellType == enCellType.LedgeRight)
                            )
                        {
                            istrueGroundObject = false;
                        }
                    }
                }


                // Scene 2 decides the arch only by cell type and ignores whether the neighbour
                // switch set the flag. Straight, turn and ledge cells always get one, raised 0.3
                // above the computed height, and every other type gets none.
                if (ScenesId == 2)
                {
                    if ((cell.CellType == enCellType.Straight)
                         ||
                         (cell.CellType == enCellType.TurnLeft)
                         ||
                         (cell.CellType == enCellType.TurnLeftAndRight)
                         ||
                         (cell.CellType == enCellType.TurnRight)
                         ||
                         (cell.CellType == enCellType.LedgeRight)
                         ||
                         (cell.CellType == enCellType.LedgeLeft)
                        )
                    {

                        switch (cell.CellType)
                        {
                            // A turn in both directions gets one extra 5-unit shift from the first
                            // non-null neighbour, tested in the order E, W, N, S. Example: with
                            // NeighbourE set, the arch turns to 180 and moves 5 more toward -x, on
                            // top of any earlier offsets.
                            case enCellType.TurnLeftAndRight:

                                if (cell.NeighbourE != null)
                                {
                                    transformRotation = Quaternion.Euler(0, 180, 0);
                                    archPos.x -= 5;
                                }

                                else if (cell.NeighbourW != null)
                                {
                                    transformRotation = Quaternion.Euler(0, 0, 0);
                                    archPos.x += 5;
                                }

                                else if (cell.NeighbourN != null)
                                {

                                    transformRotation = Quaternion.Euler(0, 90, 0);
                                    archPos.z -= 5;
                                }
                                else if (cell.NeighbourS != null)
                                {

                                    transformRotation = Quaternion.Euler(0, 180, 0);
                                    archPos.z += 5;
                                }

                                break;
                        }



                        istrueGroundObject = true;
                        archPos.y += 0.3f;
                    }
                    else
                    {
                        istrueGroundObject = false;
                    }
                }


                // These returns leave the whole method. Scene 2 jump and duck obstacles, and scene
                // 3 duck obstacles, therefore get no side decoration or monument on the roughly
                // one-in-five cells that reached the arch step. Other cells of those types still
                // run the later steps.
                if (((ScenesId == 2) && (cell.CellType == enCellType.JumpObstacle)))
                {
                    istrueGroundObject = false;

                    return;
                }



                if (((ScenesId == 2) && (cell.CellType == enCellType.DuckObstacle)))
                {
                    istrueGroundObject = false;

                    return;
                }


                if (((ScenesId == 3) && (cell.CellType == enCellType.DuckObstacle)))
                {
                    istrueGroundObject = false;

                    return;
                }


                // The arch uses the accumulated position and the last rotation chosen above.
                if (istrueGroundObject)
                {

                    GameObject archArch = YYInstantiate(YYGetPrefab(levelName + "/Prefabs/m_Arch"), archPos, transformRotation);
                    cell.m_deco.Add(archArch);
                }
            }



            // A cell gets either an arch or a side decoration, never both. This block runs when
            // the arch roll failed or the arch step ended without a placement.
            if ((!isAboveGround) || (!istrueGroundObject))
            {




                // Integer Random.Range excludes its upper bound, giving 0 to 6. In scenes 1 and 3,
                // 0 to 3 are stone pieces and 4 to 6 are floating wood.
                int randomChoice = UnityEngine.Random.Range(0, 7);

                GameObject prefab = null;

                Vector3 randomPosition = cell.CellPosition;


                float offsetY = 0.0f;

                // Bridge cells lift floating wood by an extra 0.3.
                if (cell.CellTheme == enCellTheme.Bridge)
                {
                    offsetY = 0.3f;
                }



                // correctSpacing is the distance from the cell centre. decoOffset_X is subtracted
                // from it, so a positive value moves the piece closer and a negative one moves it
                // farther out. normalOffsetRange is added to the height just before spawning.
                float decoRotationAngle = 0f;
                float decoOffset_Z = 0.0f;
                float decoOffset_X = 0.0f;
                float normalOffsetRange = 0.0f;
                float correctSpacing = 0.0f;

                if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                {
                    switch (randomChoice)
                    {
                        case 0:
                            prefab = YYGetPrefab(levelName + "/Prefabs/m_archStone_1");

                            // Stones sit at a fixed absolute height of -0.5, not relative to the
                            // cell. Floating wood sits at 0.2 plus any bridge lift.
                            randomPosition.y = -0.5f;

                            break;

                        case 1:
                            prefab = YYGetPrefab(levelName + "/Prefabs/m_archStone_2");

                            randomPosition.y = -0.5f;

                            break;

                        case 2:
                            prefab = YYGetPrefab(levelName + "/Prefabs/m_archStone_3");

                            randomPosition.y = -0.5f;

                            break;

                        case 3:
                            prefab = YYGetPrefab(levelName + "/Prefabs/m_archStone_4");

                            randomPosition.y = -0.5f;

                            break;

                        case 4:
                            prefab = YYGetPrefab(levelName + "/Prefabs/m_wood_floating_1");

                            randomPosition.y = 0.2f + offsetY;

                            break;
                        case 5:
                            prefab = YYGetPrefab(levelName + "/Prefabs/m_wood_floating_2");

                            randomPosition.y = 0.2f + offsetY;

                            break;

                        case 6:
                            prefab = YYGetPrefab(levelName + "/Prefabs/m_wood_floating_3");

                            randomPosition.y = 0.2f + offsetY;

                            break;
                    }


                    // Floating wood on grass is placed 0.4 closer to the track. For choice 4 this
                    // value is overwritten with -3 further down.
                    if ((randomChoice == 4) || (randomChoice == 5) || (randomChoice == 6))
                    {
                        if (cell.CellTheme == enCellTheme.Grass)
                        {
                            decoOffset_X = 0.4f;
                        }
                    }




                    if ((randomChoice == 4) || (randomChoice == 5) || (randomChoice == 6))
                    {
                        if (cell.CellTheme == enCellTheme.Bridge)
                        {
                            normalOffsetRange = 0.75f;
                        }
                    }

                    // When choice 4 rolls above 0.4 (about 60% of the time) the method ends with
                    // no side piece or monument. Choices 1 to 4 that survive are pushed 3 units
                    // farther out.
                    if ((randomChoice == 1) || (randomChoice == 2) || (randomChoice == 3) || (randomChoice == 4))
                    {
                        if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.4) && (randomChoice == 4))
                        {
                            return;
                        }
                        decoOffset_X = -3;
                    }

                    // Choices 1 to 4 are never placed on bridge cells. This return also skips the
                    // monument.
                    if ((randomChoice == 1) || (randomChoice == 2) || (randomChoice == 3) || (randomChoice == 4))
                    {
                        if (cell.CellTheme == enCellTheme.Bridge)
                        {
                            return;
                        }
                    }



                    // Grass raises choices 1 to 4 by 0.1. For stones this lands at -0.4, and for
                    // surviving choice 4 at 0.3.
                    if ((randomChoice == 1) || (randomChoice == 2) || (randomChoice == 3) || (randomChoice == 4))
                    {
                        if (cell.CellTheme == enCellTheme.Grass)
                        {
                            normalOffsetRange = 0.1f;
                        }
                    }



                    // Scenes 1 and 3 place the piece 5 units out with a base angle of 90. The
                    // direction switch below multiplies that by 0, 1, 2 or 3 to get 0, 90, 180 or
                    // 270 degrees.
                    correctSpacing = 5;


                    decoRotationAngle = 90.0f;
                }
                else if (ScenesId == 2)
                {

                    // Scene 2 puts nothing beside gaps or ledges.
                    if (cell.CellType == enCellType.JumpGap)
                    {
                        return;
                    }

                    if (cell.CellType == enCellType.LedgeLeft)
                    {
                        return;
                    }

                    if (cell.CellType == enCellType.LedgeRight)
                    {
                        return;
                    }


                    // Scene 2 always uses one stone prefab and never sets an absolute height. The
                    // piece keeps the cell's own y plus the 0.2 added at the end, and the
                    // direction switch assigns absolute angles.
                    prefab = YYGetPrefab(levelName + "/Prefabs/m_archStone_1");
                    decoRotationAngle = 0;

                    // Grass cells place the stone 3.5 out and other themes 2.3 out.
                    if (cell.CellTheme == enCellTheme.Grass)
                    {
                        correctSpacing = 3.5f;
                    }
                    else
                    {
                        correctSpacing = 2.3f; ;
                    }
                    normalOffsetRange = 0.2f;
                }




                // Each non-null side neighbour puts the piece on the side of the cell away from
                // that neighbour. In scenes 1 and 3 the multipliers compound, so a North cell with
                // both W and E set gets an angle of 90 * 0 * 2 = 0, and its two x offsets cancel.
                switch (cell.CellDirection)
                {
                    case enCellDir.North:
                        if (cell.NeighbourW != null)
                        {

                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 0f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 270;
                            }
                            // Example: scene 1, choice 1 on grass, North cell with NeighbourW. x
                            // grows by 5 - (-3) = 8 and the angle becomes 0.
                            randomPosition.x += correctSpacing - decoOffset_X;
                        }
                        if (cell.NeighbourE != null)
                        {
                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 2f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 90;
                            }

                            randomPosition.x -= correctSpacing - decoOffset_X;
                        }

                        // With the opposite neighbour, the piece goes to a random side and moves
                        // correctSpacing forward in z as well; state-change cells always get the
                        // -x side. In scenes 1 and 3 this branch leaves the angle unchanged.
                        if (cell.NeighbourS != null)
                        {
                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 270;
                                }
                                randomPosition.x += correctSpacing - decoOffset_X;
                            }
                            else
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 90;
                                }
                                randomPosition.x -= correctSpacing - decoOffset_X;
                            }
                            randomPosition.z += correctSpacing;
                        }
                        break;

                    // East cells use the z axis for sides. NeighbourS sends the piece +z at 270
                    // (scenes 1/3) or 180 (scene 2), and NeighbourN sends it -z at 90 or 0.
                    case enCellDir.East:
                        if (cell.NeighbourS != null)
                        {
                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 3f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 180;
                            }

                            randomPosition.z += correctSpacing - decoOffset_X;
                        }
                        if (cell.NeighbourN != null)
                        {
                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 1f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 0;
                            }
                            randomPosition.z -= correctSpacing - decoOffset_X;
                        }
                        // With NeighbourW the piece takes a random z side and also moves
                        // correctSpacing toward +x. State-change cells always get +z.
                        if (cell.NeighbourW != null)
                        {
                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 0;
                                }
                                randomPosition.z -= correctSpacing - decoOffset_X;
                            }
                            else
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 180;
                                }
                                randomPosition.z += correctSpacing - decoOffset_X;
                            }
                            randomPosition.x += correctSpacing;
                        }

                        break;

                    // West cells match East for S and N. With NeighbourE the random side is +z or
                    // -z, state-change cells always get -z, and the piece also moves toward -x.
                    case enCellDir.West:
                        if (cell.NeighbourS != null)
                        {
                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 3f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 180;
                            }

                            randomPosition.z += correctSpacing - decoOffset_X;
                        }

                        if (cell.NeighbourN != null)
                        {
                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 1f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 0;
                            }
                            randomPosition.z -= correctSpacing - decoOffset_X;
                        }
                        if (cell.NeighbourE != null)
                        {
                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 180;
                                }
                                randomPosition.z += correctSpacing - decoOffset_X;
                            }
                            else
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 0;
                                }
                                randomPosition.z -= correctSpacing - decoOffset_X;
                            }
                            randomPosition.x -= correctSpacing;
                        }
                        break;


                    // South cells mirror North. NeighbourE sends the piece -x at 180 or 90,
                    // NeighbourW sends it +x at 0 or 270, and NeighbourN adds a random x side plus
                    // a step toward -z.
                    case enCellDir.South:
                        if (cell.NeighbourE != null)
                        {
                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 2f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 90;
                            }
                            randomPosition.x -= correctSpacing - decoOffset_X;
                        }
                        if (cell.NeighbourW != null)
                        {
                            if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                            {
                                decoRotationAngle *= 0f;
                            }
                            else if (ScenesId == 2)
                            {
                                decoRotationAngle = 270;
                            }

                            randomPosition.x += correctSpacing - decoOffset_X;
                        }

                        if (cell.NeighbourN != null)
                        {
                            if ((UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f) && !isCreateStateChangeSeeCell)
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 270;
                                }
                                randomPosition.x += correctSpacing - decoOffset_X;
                            }
                            else
                            {
                                if (ScenesId == 2)
                                {
                                    decoRotationAngle = 90;
                                }
                                randomPosition.x -= correctSpacing - decoOffset_X;
                            }
                            randomPosition.z -= correctSpacing;
                        }
                        break;


                    // Two-word directions place the piece on a fixed side with no neighbour test.
                    // EastWest uses +z at 270 (scenes 1/3) or 180 (scene 2). WestEast uses -z and
                    // leaves scenes 1/3 at 90.
                    case enCellDir.EastWest:
                        if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                        {
                            decoRotationAngle *= 3f;
                        }
                        else if (ScenesId == 2)
                        {
                            decoRotationAngle = 180;
                        }
                        randomPosition.z += correctSpacing;
                        break;

                    case enCellDir.WestEast:
                        randomPosition.z -= correctSpacing;
                        if (ScenesId == 2)
                        {
                            decoRotationAngle = 0;
                        }
                        break;

                    // SouthNorth uses -x at 180 or 90, and NorthSouth uses +x at 0 or 270.
                    case enCellDir.SouthNorth:
                        if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                        {
                            decoRotationAngle *= 2f;
                        }
                        else if (ScenesId == 2)
                        {
                            decoRotationAngle = 90;
                        }
                        randomPosition.x -= correctSpacing;
                        break;

                    case enCellDir.NorthSouth:
                        if ((ScenesId == 1) || (ScenesId == 3) || (ScenesId == 4))
                        {
                            decoRotationAngle *= 0f;
                        }
                        else if (ScenesId == 2)
                        {
                            decoRotationAngle = 270;
                        }
                        randomPosition.x += correctSpacing;
                        break;
                }


                // Example: choice 5 on a bridge gives y = 0.2 + 0.3 + 0.75 = 1.25. A scene 2 stone
                // ends at the cell's y + 0.2.
                randomPosition.y += normalOffsetRange;
                GameObject newObject = YYInstantiate(prefab, randomPosition, Quaternion.Euler(0, decoRotationAngle, 0));

                // The side piece is parented under this component's object and recorded in m_deco
                // with the cell's other decorations.
                newObject.transform.parent = this.transform;

                cell.m_deco.Add(newObject);
            }

            // Scene 2 cells get no monument.
            if (ScenesId == 2) return;


            // Scene 3 draws only from 4 to 7 (column, tree and the two ruins). Other scenes draw
            // from 0 to 7, which adds the four rocks. Integer Range excludes the upper bound.
            int randomMonument = 0;

            if (ScenesId == 3)
            {
                randomMonument = UnityEngine.Random.Range(4, 8);
            }
            else
            {
                randomMonument = UnityEngine.Random.Range(0, 8);
            }


            GameObject prefabMonument = null;


            bool trueChoice = false;

            switch (randomMonument)
            {
                case 0:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Rock1");
                    break;

                case 1:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Rock2");
                    break;

                case 2:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Rock3");
                    break;

                case 3:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Rock4");
                    break;

                case 4:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Column");
                    break;

                case 5:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Tree");
                    break;

                case 6:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Ruin1");
                    break;

                case 7:
                    prefabMonument = YYGetPrefab(levelName + "/Prefabs/m_Ruin2");
                    break;
            }




            // A monument faces 90 by default. The multipliers below turn that into 0, 90, 180 or
            // 270, as in the side decoration.
            float monumentRotationAngle = 90.0f;

            Vector3 monumentPosition = cell.CellPosition;

            // Monuments sit three cell spacings plus this extra 5 units from the centre, on the
            // side away from the matching neighbour. Example: with an m_cellSpacing of 2, a North
            // cell with NeighbourW moves x by 6 + 5 = 11 and faces 0.
            float decoOffset = 5.0f;

            // When both side neighbours are set, the position offsets cancel and the angle
            // multipliers compound; a North cell ends at 90 * 0 * 2 = 0. Unlike the earlier steps,
            // the neighbour opposite the direction is not consulted here.
            switch (cell.CellDirection)
            {
                case enCellDir.North:
                    if (cell.NeighbourW != null)
                    {
                        monumentPosition += Vector3.right * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 0f;


                        monumentPosition.x += decoOffset;
                        trueChoice = true;
                    }
                    if (cell.NeighbourE != null)
                    {
                        monumentPosition += Vector3.left * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 2f;

                        monumentPosition.x -= decoOffset; ;
                        trueChoice = true;
                    }

                    break;

                case enCellDir.East:
                    if (cell.NeighbourS != null)
                    {
                        monumentPosition += Vector3.forward * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 3f;

                        monumentPosition.z += decoOffset;
                        trueChoice = true;
                    }
                    if (cell.NeighbourN != null)
                    {
                        monumentPosition += Vector3.back * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 1f;

                        monumentPosition.z -= decoOffset;
                        trueChoice = true;
                    }
                    break;

                case enCellDir.West:
                    if (cell.NeighbourS != null)
                    {
                        monumentPosition += Vector3.forward * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 3f;

                        monumentPosition.z += decoOffset;
                        trueChoice = true;
                    }
                    if (cell.NeighbourN != null)
                    {
                        monumentPosition += Vector3.back * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 1f;

                        monumentPosition.z -= decoOffset;
                        trueChoice = true;
                    }
                    break;

                case enCellDir.South:
                    if (cell.NeighbourE != null)
                    {
                        monumentPosition += Vector3.left * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 2f;

                        monumentPosition.x -= decoOffset;
                        trueChoice = true;
                    }
                    if (cell.NeighbourW != null)
                    {
                        monumentPosition += Vector3.right * m_cellSpacing * 3.0f;
                        monumentRotationAngle *= 0f;

                        monumentPosition.x += decoOffset;
                        trueChoice = true;
                    }
                    break;

                // Two-word directions need no neighbour. EastWest and WestEast add the extra 5
                // units, while SouthNorth and NorthSouth move only the three spacings.
                case enCellDir.EastWest:
                    monumentPosition += Vector3.forward * m_cellSpacing * 3.0f;
                    monumentRotationAngle *= 3f;

                    monumentPosition.z += decoOffset;
                    trueChoice = true;
                    break;

                case enCellDir.WestEast:
                    monumentPosition += Vector3.back * m_cellSpacing * 3.0f;
                    monumentPosition.z -= decoOffset;
                    trueChoice = true;
                    break;

                case enCellDir.SouthNorth:
                    monumentPosition += Vector3.left * m_cellSpacing * 3.0f;
                    monumentRotationAngle *= 2f;
                    trueChoice = true;
                    break;

                case enCellDir.NorthSouth:
                    monumentPosition += Vector3.right * m_cellSpacing * 3.0f;
                    monumentRotationAngle *= 0f;
                    trueChoice = true;
                    break;
            }

            // trueChoice stays false when a direction's neighbour tests all fail, or when the
            // direction is not listed above. In that case no monument is created.
            if (trueChoice == true)
            {
                GameObject newMonument = YYInstantiate(prefabMonument, monumentPosition, Quaternion.Euler(0, monumentRotationAngle, 0));
                newMonument.transform.parent = this.transform;

                cell.m_deco.Add(newMonument);
            }
        }
    }
}
