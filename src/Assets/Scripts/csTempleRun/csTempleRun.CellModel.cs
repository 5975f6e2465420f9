/*
 * Builds the scene object for one track cell and fills in that cell's runtime state. A prefab is
 * picked from the cell's type, theme, `ScenesId` and, for plain or turning tiles, which neighbours
 * exist. A yaw is picked from the cell's direction, and the tile is instantiated at
 * `cell.CellPosition`. Once a tile exists, extras are attached to it: a death-line marker, a
 * rolling stone, a boss pickup, invincibility state and side columns. The method writes back into
 * the cell (`CellFlag`, sometimes `CellType`, `CellModel`, `m_deco`, `fourStone`,
 * `m_BossAttackList`) and into class fields such as `nextCellNumber`, `BossRun`, `newStone` and
 * the stone countdown. These fields carry state from one call to the next.
 */
using UnityEngine;

public partial class csTempleRun : MonoBehaviour {
	/// <summary>
	/// Results come only through side effects on `cell` and on class fields; nothing is returned.
	/// If no branch assigns `cellTemplate`, no tile is created, and the cell gets no `CellModel`,
	/// stone, boss prop or columns. Flag or type changes made during prefab selection still stay on
	/// the cell. A `PropItem` pickup is still spawned before that check.
	/// </summary>
	private void CreateCellModel(stCell cell) {
		// Stays null for any combination no branch handles, for example a `ScenesId` outside 1–4
		// in a scene-specific branch, or a Run cell whose expected neighbour is missing.
		GameObject cellTemplate = null;
		bool isCreateStone = false;
		bool isCreateFour = false;
		bool isStone = false;
		bool isCreateFoodCell = true;

		// Stone countdown across calls. While `fourStone` is set, each call either counts up or
		// fires. Starting from `cellNumStone` 0: call 1 makes it 1, call 2 makes it 2, and call 3
		// fires if `newStone` is null and the direction test passes. Firing resets the counter and
		// clears `fourStone`, so one stone is placed per arming.
		if(fourStone == true) {
			// Requires `newStone` to be null, so a stone left over from an earlier firing blocks a
			// new one. Otherwise the counter keeps growing past 2 until the other conditions hold.
			if(cellNumStone >= 2 && newStone == null && cell.CellDirection <= enCellDir.South) {
				isStone = true;
				cellNumStone = 0;
				fourStone = false;
			}else {
				cellNumStone += 1;
			}
		}

		// Identity is kept whenever no direction branch matches. For example, the four-direction
		// chains below do not test the T-junction directions (EastWest and so on).
		Quaternion rotateModel = Quaternion.identity;
	
		switch(cell.CellType) {
		// Only the Stone and Bridge themes load a prefab. The yaw mapping used throughout is North
		// 0°, East 90°, South 180°, West 270°.
		case enCellType.JumpObstacle:
			if(cell.CellTheme == enCellTheme.Stone) {
	               cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_ITile_ObstacleJump");
	      } else if(cell.CellTheme == enCellTheme.Bridge) {
	           cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITile_ObstacleJump");
	      } 

			if(cell.CellDirection == enCellDir.North) {
				rotateModel = Quaternion.Euler(0f, 0f, 0f);
	      } else if(cell.CellDirection == enCellDir.South) {
	          rotateModel = Quaternion.Euler(0f, 180f, 0f);
	      } else if(cell.CellDirection == enCellDir.East) {
	           rotateModel = Quaternion.Euler(0f, 90f, 0f);
	      } else if(cell.CellDirection == enCellDir.West) {
	           rotateModel = Quaternion.Euler(0f, 270f, 0f);
			}
			break;
		case enCellType.DuckObstacle:	
				// `CellFlag` is forced to 2 further down whatever the theme, even when neither
				// theme matched and no prefab was loaded.
				if(cell.CellTheme == enCellTheme.Stone) {
	         cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_ITile_ObstacleDuck");
					 isCreateFoodCell = false;
	      } else if(cell.CellTheme == enCellTheme.Bridge) {
						isCreateFoodCell = false;
	            cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITile_ObstacleDuck");
	      }

				cell.CellFlag = 2;

	      if(cell.CellDirection == enCellDir.North) {
	           rotateModel = Quaternion.Euler(0f, 0f, 0f);
	      } else if(cell.CellDirection == enCellDir.South) {
	           rotateModel = Quaternion.Euler(0f, 180f, 0f);
	      } else if(cell.CellDirection == enCellDir.East) {
	           rotateModel = Quaternion.Euler(0f, 90f, 0f);
	      } else if(cell.CellDirection == enCellDir.West) {
	           rotateModel = Quaternion.Euler(0f, 270f, 0f);
	      }

			break;
		// Only a Bridge cell in scene 2 uses fixed prefabs, chosen by
		// `isCreateStateChangeSeeCell`. Every other theme and scene pair here goes through
		// `GetSimpleRandomZhangAi`.
		case enCellType.SpecialTwoRotate:
			if(cell.CellTheme == enCellTheme.Bridge) {
				if(ScenesId == 2) {
					if(isCreateStateChangeSeeCell == true) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/two_Bridge_ITile_BrokenOx");					
					}else {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/two_Special_ship_highOx");					
					}
				}else if(ScenesId == 1) {
					// `CellFlag` is copied from `m_GetSimpleRandomZhangAiResultInt` right after
					// the `GetSimpleRandomZhangAi` call. If that call updates the field, swapping
					// these two lines would pair the flag with an earlier pick.
					cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
					cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}else if(ScenesId == 3) {
					cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
					cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}else if(ScenesId == 4) {
					cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
					cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}
			}else {
				if(ScenesId == 2) {
					cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
					cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}else if(ScenesId == 1) {
					cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
					cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}else if(ScenesId == 3) {
					cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
					cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}else if(ScenesId == 4) {
					cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
					cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}
			}

			if(cell.CellDirection == enCellDir.North) {
				rotateModel = Quaternion.Euler(0f, 0f, 0f);
			}else if(cell.CellDirection == enCellDir.South) {
				rotateModel = Quaternion.Euler(0f, 180f, 0f);
			}else if(cell.CellDirection == enCellDir.East) {
				rotateModel = Quaternion.Euler(0f, 90f, 0f);
			}else if(cell.CellDirection == enCellDir.West) {
				rotateModel = Quaternion.Euler(0f, 270f, 0f);
			}
			break;
		// A `PropItem` cell is a plain tile (chosen here, instantiated later like any other) plus
		// a randomly chosen pickup placed above it right away.
		case enCellType.PropItem:

			Vector3 vec = cell.CellPosition;
			// Pickup height trace: Stone gives +1.5. Bridge in scenes 2–4 gives 1.5 + 3 = 4.5.
			// Bridge in any other scene gives 1.5 + 1.5 = 3.0.
			vec.y += 1.5f;
			if(cell.CellTheme == enCellTheme.Bridge) {
				cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITile");
         if(ScenesId == 2 || ScenesId == 3 || ScenesId == 4) {
						vec.y += 3f;
				 }else {
				 		vec.y += 1.5f;
				 }
			}else {
				cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_ITile");
			}


			// Sideways jitter across the track. It is added to x for North/South cells and to z
			// for East/West cells, keeping the pickup within ±0.8 of the centre line.
			float floatSide =  Random.Range(-0.8f, 0.8f);

			if(cell.CellDirection == enCellDir.North) {
				rotateModel = Quaternion.Euler(0f, 0f, 0f);
				vec.x += floatSide;
			}else if(cell.CellDirection == enCellDir.South) {
				rotateModel = Quaternion.Euler(0f, 180f, 0f);
				vec.x += floatSide;
			}else if(cell.CellDirection == enCellDir.East) {
				rotateModel = Quaternion.Euler(0f, 90f, 0f);
				vec.z += floatSide;
			}else if(cell.CellDirection == enCellDir.West) {
	          rotateModel = Quaternion.Euler(0f, 270f, 0f);
				vec.z += floatSide;
			}

			// The pickup gets the tile yaw plus an 8° tilt. The tilt is composed in local space:
			// around Y for North/South and around X for East/West, with the sign flipped for the
			// opposite direction.
			Quaternion distRotate = rotateModel;

			if(cell.CellDirection == enCellDir.North) {
				distRotate *= Quaternion.Euler(0f, 8f, 0f);
			}else if(cell.CellDirection == enCellDir.South) {
				distRotate *= Quaternion.Euler(0f, -8f, 0f);
			}else if(cell.CellDirection == enCellDir.East) {
				distRotate *= Quaternion.Euler(8f, 0f, 0f);
			}else if(cell.CellDirection == enCellDir.West) {
				distRotate *= Quaternion.Euler(-8f, 0f, 0f);
			}

			GameObject propCoinGameObject = null;

			// The integer `Random.Range` excludes its maximum, so this yields 0–3 with equal odds.
			// In case 0 a second roll of 71–99 (29 of 100) gives `m_Fraction`, otherwise `m_jiu`.
			// Overall `m_Fraction` comes out at about 25% + 25% × 29% ≈ 32%.
			int propCellTempleType = Random.Range(0, 4);


			switch(propCellTempleType) {
			case 0:
					int noFractionNumber = Random.Range(0, 100);

					if(noFractionNumber > 70) {
						propCoinGameObject = YYGetPrefab("public/Prefabs/m_Fraction");	
					}else {
						propCoinGameObject = YYGetPrefab("public/Prefabs/m_jiu");	

					}

				break;
			case 1:
				propCoinGameObject = YYGetPrefab("public/Prefabs/m_chaeken");
				break;
			case 2:
				propCoinGameObject = YYGetPrefab("public/Prefabs/m_horstKey");
				break;
			case 3:
				propCoinGameObject = YYGetPrefab("public/Prefabs/m_Fraction");
				break;
			}

			// The pickup is created here, before the tile, and stored in `cell.m_deco` so it stays
			// tied to this cell. `isCreateFoodNowCell` is raised for other code.
			GameObject NewpropCoinObject = YYInstantiate(propCoinGameObject, vec, distRotate);
			isCreateFoodNowCell = true;
			cell.m_deco.Add(NewpropCoinObject);
			break;
		// Three-tier choice. A roll against `m_percentShuangZhangAiLianDun` comes first; only if
		// it fails is `m_percentShuangZhangAiDunTiao` rolled; if both fail, the fallback branch
		// runs. Each tier then splits by theme and `ScenesId`.
		case enCellType.TwoZhangAi:
			// Both rolls go through `GetPercent` and then `CheckFlagByPercent`, so the class
			// fields hold the inputs to `GetPercent`, not the final probability.
			bool o = CheckFlagByPercent(GetPercent(m_percentShuangZhangAiLianDun));
			if(o == true) {
				if(cell.CellTheme == enCellTheme.Bridge) {
					if(ScenesId == 2) {
					cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_Two_low");
					cell.CellFlag = 2;				
					} else if(ScenesId == 1) {
					// Scene 1 on a Bridge leaves `CellFlag` as it came in; the other scenes in
					// this tier set it to 2 or to the random pick.
					cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_higth_low");				
					} else if(ScenesId == 3) {
					cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITile_ObstacleDuck");		
					cell.CellFlag = 2;			
					} else if(ScenesId == 4) {
					cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_Two_low");
					cell.CellFlag = 2;
					}
				}else {
					if(ScenesId == 2) {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					} else if(ScenesId == 1) {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					} else if(ScenesId == 3) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/two_Bridge_ITile_BrokenHalfOx");
						cell.CellFlag = 2;					
					} else if(ScenesId == 4) {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					}					
				}
			} else if(CheckFlagByPercent(GetPercent(m_percentShuangZhangAiDunTiao)) == true) {

				if(cell.CellTheme == enCellTheme.Bridge) {
					if(ScenesId == 2) {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					} else if(ScenesId == 1) {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					} else if(ScenesId == 3) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_higth_low");
						cell.CellFlag = 2;
					} else if(ScenesId == 4) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_higth_low");
						cell.CellFlag = 2;
					}					
				}else {
					if(ScenesId == 2) {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					} else if(ScenesId == 1) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_higth_low");
						cell.CellFlag = 2;
					} else if(ScenesId == 3) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_higth_low");
						cell.CellFlag = 2;
					} else if(ScenesId == 4) {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					}						
				}
			} else {

			// Fallback tier. In scene 2 on a Bridge, `isCreateStateChangeSeeCell` switches between
			// a fixed prefab with flag 2 and the random pick.
			if(cell.CellTheme == enCellTheme.Bridge) {
				if(ScenesId == 2) {
					if(isCreateStateChangeSeeCell == false) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_higth_low");
						cell.CellFlag = 2;
					}else {
						cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
						cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
					}
				} else if(ScenesId == 1) {
				// Scenes 1 and 3 on a Bridge load a fixed prefab without touching `CellFlag`.
				cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_Two_low");
				} else if(ScenesId == 3) {
				cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_Stone_Two_low");
				} else if(ScenesId == 4) {
				cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
				cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
				}		
			}else {
				if(ScenesId == 2) {
				cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_twoRotate");
				} else if(ScenesId == 1) {
				cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_twoRotate");
				} else if(ScenesId == 3) {
					// `Random.Range(0, 2)` returns 0 or 1 with equal odds. Only case 0 sets
					// `CellFlag` to 2.
					int cellType = Random.Range(0, 2);
					switch(cellType) {
					case 0:
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_higth_low");
						cell.CellFlag = 2;						
						break;
					case 1:
					cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_twoRotate");
						break;
					}
				} else if(ScenesId == 4) {
				cellTemplate = YYGetPrefab(levelName+"/Prefabs/third_Special_twoRotate");
				}			
			}
			}

			if(cell.CellDirection == enCellDir.North) {
				rotateModel = Quaternion.Euler(0f, 0f, 0f);
			}else if(cell.CellDirection == enCellDir.South) {
				rotateModel = Quaternion.Euler(0f, 180f, 0f);
			}else if(cell.CellDirection == enCellDir.East) {
				rotateModel = Quaternion.Euler(0f, 90f, 0f);
			}else if(cell.CellDirection == enCellDir.West) {
				rotateModel = Quaternion.Euler(0f, 270f, 0f);
			}
			break;
		// A `ChangeTheme` tile uses a single prefab. A Bridge cell gets the Stone yaw turned a
		// further 180°, for example North: Stone 0°, Bridge 180°.
		case enCellType.ChangeTheme:
			cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_hightLowChange");
			isCreateFoodCell = false;

			switch(cell.CellDirection) {
			case enCellDir.North:
				if(cell.CellTheme == enCellTheme.Stone) {
					rotateModel = Quaternion.Euler(0f, 0f, 0f);
				}
				if(cell.CellTheme == enCellTheme.Bridge) {
					rotateModel = Quaternion.Euler(0f, 180f, 0f);
				}
				break;
			case enCellDir.South:
				if(cell.CellTheme == enCellTheme.Stone) {
					rotateModel = Quaternion.Euler(0f, 180f, 0f);
				}
				if(cell.CellTheme == enCellTheme.Bridge) {
					rotateModel = Quaternion.Euler(0f, 0f, 0f);
				}
				break;
			case enCellDir.East:
				if(cell.CellTheme == enCellTheme.Stone) {
					rotateModel = Quaternion.Euler(0f, 90f, 0f);
				}
				if(cell.CellTheme == enCellTheme.Bridge) {
					rotateModel = Quaternion.Euler(0f, 270f, 0f);
				}
				break;
			case enCellDir.West:
				if(cell.CellTheme == enCellTheme.Stone) {
					rotateModel = Quaternion.Euler(0f, 270f, 0f);
				}
				if(cell.CellTheme == enCellTheme.Bridge) {
					rotateModel = Quaternion.Euler(0f, 90f, 0f);
				}
				break;
			}


			break;
		// Both ledge sides share prefab selection; they differ only in yaw, further down.
		case enCellType.LedgeLeft:
		case enCellType.LedgeRight:
			isCreateFoodCell = false;

			switch(cell.CellTheme) {
			case enCellTheme.Stone:{
				// `CellFlag` 1 selects `m_HideItileBroken`, and any other flag selects
				// `m_ITileBrokenHalf`. In scenes 3 and 4 with `isCreateStateChangeSeeCell` set,
				// both give way to the random pick instead.
				if(cell.CellFlag == 1) {
					if(ScenesId == 3 || ScenesId == 4) {
						if(isCreateStateChangeSeeCell == false) {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_HideItileBroken");
						}else {
							cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
							cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
							// Changing `CellType` here also changes the yaw test below. A
							// LedgeRight cell turned into `SpecialTwoRotate` no longer gets the
							// mirrored yaw. It also changes the type other code sees from now on.
							cell.CellType = enCellType.SpecialTwoRotate;
						}
					}else {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_HideItileBroken");
					}
				}else {
					if(ScenesId == 3 || ScenesId == 4) {
						if(isCreateStateChangeSeeCell == false) {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_ITileBrokenHalf");
						}else {
							cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
							cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
							cell.CellType = enCellType.SpecialTwoRotate;
						}
					}else {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_ITileBrokenHalf");
					}

				}

				// A LedgeRight cell is turned 180° from the normal mapping, for example North
				// gives 180° instead of 0°, mirroring the same prefab to the other side.
				if(cell.CellDirection == enCellDir.North) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 0f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 180f, 0f);
					}
				}else if(cell.CellDirection == enCellDir.South) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 180f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 0f, 0f);
					}
				}else if(cell.CellDirection == enCellDir.East) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 90f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 270f, 0f);
					}
				}else if(cell.CellDirection == enCellDir.West) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 270f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 90f, 0f);
					}
				}
				break;
			}
			case enCellTheme.Bridge:{
				// For a Bridge with `CellFlag` 1, scene 2 has its own coin flip. Other scenes
				// depend on `isCreateStateChangeSeeCell`, and only scenes 3 and 4 convert the cell
				// to `SpecialTwoRotate`.
				if(cell.CellFlag == 1) {
					if(ScenesId == 2) {
				// `CheckFlagByPercent(50f)` gives about even odds. Only the `BrokenHalfOx` outcome
				// raises the class-level `isBoom` flag, which is never cleared in this method.
				bool isCreateBridgeBroken = CheckFlagByPercent(50f);
				if(isCreateBridgeBroken == true) {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_HideItileBroken");					
				}else {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/two_Bridge_ITile_BrokenHalfOx");								
						isBoom = true;
				}
					}else if(isCreateStateChangeSeeCell == true) {
						if(ScenesId == 3 || ScenesId == 4) {
							cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
							cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
							cell.CellType = enCellType.SpecialTwoRotate;
						}else {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITileBrokenHalf");
						}
				}else {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_HideItileBroken");					
				}
				}else {
					if(isCreateStateChangeSeeCell == true) {
						if(ScenesId == 3 || ScenesId == 4) {
							cellTemplate = YYGetPrefab(GetSimpleRandomZhangAi(cell));
							cell.CellFlag = m_GetSimpleRandomZhangAiResultInt;
							cell.CellType = enCellType.SpecialTwoRotate;
						}else {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITileBrokenHalf");
						}
												
					}else {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_HideItileBroken");					
					}
				}

				if(cell.CellDirection == enCellDir.North) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 0f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 180f, 0f);
					}
				}else if(cell.CellDirection == enCellDir.South) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 180f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 0f, 0f);
					}
				}else if(cell.CellDirection == enCellDir.East) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 90f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 270f, 0f);
					}
				}else if(cell.CellDirection == enCellDir.West) {
					if(cell.CellType != enCellType.LedgeRight) {
						rotateModel = Quaternion.Euler(0f, 270f, 0f);
					}else {
						rotateModel = Quaternion.Euler(0f, 90f, 0f);
					}
				}
				break;
			}
			}

			break;
		// A Stone gap always uses one prefab. A Bridge gap in scene 2 varies.
		case enCellType.JumpGap:
			switch(cell.CellTheme) {
			case enCellTheme.Stone:
			cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_ITileBroken");
			// This zero yaw is overwritten by the direction chain below for any of the four main
			// directions.
			rotateModel = Quaternion.Euler(0f, 0f, 0f);
			break;
			case enCellTheme.Bridge:
				if(ScenesId == 2) {
					// 6–9 out of 0–9 is 4 values, so about 40% get `Bridge_ITileBroken` and 60%
					// get `two_Bridge_ITile_BrokenOx`.
					int bridgeType = Random.Range(0, 10);
					if(bridgeType > 5) {
 						cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITileBroken");
					}else {
						cellTemplate = YYGetPrefab(levelName+"/Prefabs/two_Bridge_ITile_BrokenOx");										
					}
				}else {
					cellTemplate = YYGetPrefab(levelName+"/Prefabs/Bridge_ITileBroken");					
				}

			break;
			}


			if(cell.CellDirection == enCellDir.North) {
				rotateModel = Quaternion.Euler(0f, 0f, 0f);
			}else if(cell.CellDirection == enCellDir.South) {
				rotateModel = Quaternion.Euler(0f, 180f, 0f);
			}else if(cell.CellDirection == enCellDir.East) {
				rotateModel = Quaternion.Euler(0f, 90f, 0f);
			}else if(cell.CellDirection == enCellDir.West) {
				rotateModel = Quaternion.Euler(0f, 270f, 0f);
			}

			break;
		case enCellType.Run:
		case enCellType.TurnLeft:
		case enCellType.TurnRight:

			switch(cell.CellDirection) {
			case enCellDir.North:
				// Coming from the south means a straight run northward.
				if(cell.NeighbourS != null) {
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_ITile"):YYGetPrefab(levelName+"/Prefabs/Bridge_ITile");
					rotateModel = Quaternion.Euler(0f, 0f, 0f);
				}	
				if(cell.NeighbourW != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						// `createLtitl` is called on the template returned by `YYGetPrefab`,
						// before `YYInstantiate` creates the tile. It happens only for Stone in
						// scene 2, and the boolean differs by which side the corner opens to.
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(false);
					}

					rotateModel = Quaternion.Euler(0f, 180f, 0f);
				}	
				if(cell.NeighbourE != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(true);
					}
					rotateModel = Quaternion.Euler(0f, 270f, 0f);
				}
				break;

			// Same pattern rotated. West behind means straight; South or North means a corner,
			// with North checked last so it wins.
			case enCellDir.East:
				if(cell.NeighbourW != null) {
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_ITile"):YYGetPrefab(levelName+"/Prefabs/Bridge_ITile");
					rotateModel = Quaternion.Euler(0f, 90f, 0f);
				}	
				if(cell.NeighbourS != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(true);
					}
					rotateModel = Quaternion.Euler(0f, 0f, 0f);
				}	
				if(cell.NeighbourN != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(false);
					}
					rotateModel = Quaternion.Euler(0f, 270f, 0f);
				}	
				break;

			// For West-facing cells, East behind is straight, and South then North are the corner
			// sides.
			case enCellDir.West:
				if(cell.NeighbourE != null) {
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_ITile"):YYGetPrefab(levelName+"/Prefabs/Bridge_ITile");
					rotateModel = Quaternion.Euler(0f, 270f, 0f);
				}	
				if(cell.NeighbourS != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(false);
					}
					rotateModel = Quaternion.Euler(0f, 090f, 0f);
				}	
				if(cell.NeighbourN != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(true);
					}
					rotateModel = Quaternion.Euler(0f, 180f, 0f);
				}
				break;

			// A straight South tile uses yaw 0°, not 180° as elsewhere.
			case enCellDir.South:
				if(cell.NeighbourN != null) {
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_ITile"):YYGetPrefab(levelName+"/Prefabs/Bridge_ITile");
					rotateModel = Quaternion.Euler(0f, 0f, 0f);
				}	
				if(cell.NeighbourW != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(true);
					}
					rotateModel = Quaternion.Euler(0f, 090f, 0f);
				}	
				if(cell.NeighbourE != null) {
					isCreateFoodCell = false;
					cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_LTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_LTile");
					if(cell.CellTheme == enCellTheme.Stone && ScenesId == 2) {
						cellTemplate.GetComponent<CloseFristDir>().createLtitl(false);
					}
					rotateModel = Quaternion.Euler(0f, 0f, 0f);
				}	
				break;
			}
			break;
		// T-junction cells. Each of the four combined directions needs one specific neighbour;
		// without it no prefab is set and no tile is built.
		case enCellType.TurnLeftAndRight:
			switch(cell.CellDirection) {
			case enCellDir.EastWest:
				if(cell.NeighbourS != null) {
						// Scene 1 ignores the theme. A float above 0.6 (about 40%) gives
						// `m_TTile`, otherwise `m_HideTTile`.
						if(ScenesId == 1) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.6f) {
								cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_TTile");
								
							}else {
								cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_HideTTile");								
							}

						}else if(ScenesId == 2) {
							// In scene 2 a Stone cell always gets `m_TTile`. A Bridge cell gets
							// `m_HideTTile` for rolls above 0.4 (about 60%), otherwise the broken
							// bridge T tile.
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.4f) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTTile");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
						}else if(ScenesId == 3 || ScenesId == 4) {
							isCreateFoodCell = false;

							// The `Random.Range` call is still made in scene 4, but the `||
							// ScenesId == 4` makes the first branch certain there. So Stone always
							// gets `m_TTile` and Bridge always gets `m_HideTtileInfo`.
							if(Random.Range(0.0f, 1.0f) > 0.4f || ScenesId == 4) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTtileInfo");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_HideTTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
						}

					// The yaw is set whenever the neighbour exists, even for a `ScenesId` outside
					// 1–4 that left `cellTemplate` null.
					rotateModel = Quaternion.Euler(0f, 0f, 0f);
				}
			break;
			case enCellDir.WestEast:
				if(cell.NeighbourN != null) {

						if(ScenesId == 1) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.6f) {
								cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_TTile");
								
							}else {
								cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_HideTTile");								
							}

						}else if(ScenesId == 2) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.4f) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTTile");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
						}else if(ScenesId == 3 || ScenesId == 4) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.4f || ScenesId == 4) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTtileInfo");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_HideTTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
						}

					rotateModel = Quaternion.Euler(0f, 180f, 0f);
				}	
				break;
			case enCellDir.NorthSouth:
				if(cell.NeighbourW != null) {
					if(ScenesId == 1) {
						isCreateFoodCell = false;

						if(Random.Range(0.0f, 1.0f) > 0.6f) {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_TTile");
							
						}else {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_HideTTile");								
						}

					}else if(ScenesId == 2) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.4f) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTTile");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
					}else if(ScenesId == 3 || ScenesId == 4) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.4f || ScenesId == 4) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTtileInfo");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_HideTTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
					}
					rotateModel = Quaternion.Euler(0f, 90f, 0f);
				}
				break;
			case enCellDir.SouthNorth:
				if(cell.NeighbourE != null) {
					if(ScenesId == 1) {
						isCreateFoodCell = false;

						if(Random.Range(0.0f, 1.0f) > 0.6f) {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_TTile");
							
						}else {
							cellTemplate = YYGetPrefab(levelName+"/Prefabs/m_HideTTile");								
						}

					}else if(ScenesId == 2) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.4f) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTTile");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
					}else if(ScenesId == 3 || ScenesId == 4) {
							isCreateFoodCell = false;

							if(Random.Range(0.0f, 1.0f) > 0.4f || ScenesId == 4) {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_TTile"):YYGetPrefab(levelName+"/Prefabs/m_HideTtileInfo");
								
							}else {
								cellTemplate = cell.CellTheme == enCellTheme.Stone?YYGetPrefab(levelName+"/Prefabs/m_HideTTile"):YYGetPrefab(levelName+"/Prefabs/Bridge_TTile_HideHightBroken");								
							}
					}
					rotateModel = Quaternion.Euler(0f, 270f, 0f);
				}
				break;
			}
		break;
		}

		// In scene 4 on a Bridge, this replaces any yaw chosen above with the plain direction
		// mapping. That undoes the LedgeRight mirror and the `ChangeTheme` flip for those cells.
		// T-junction directions match none of these tests and keep their yaw.
		if(isCreateStateChangeSeeCell == true) {
				if(ScenesId == 4 && cell.CellTheme == enCellTheme.Bridge) {
					if(cell.CellDirection == enCellDir.North) {
						rotateModel = Quaternion.Euler(0f, 0f, 0f);
					}else if(cell.CellDirection == enCellDir.South) {
						rotateModel = Quaternion.Euler(0f, 180f, 0f);
					}else if(cell.CellDirection == enCellDir.East) {
						rotateModel = Quaternion.Euler(0f, 90f, 0f);
					}else if(cell.CellDirection == enCellDir.West) {
						rotateModel = Quaternion.Euler(0f, 270f, 0f);
					}
				}
		}

		// Everything from here on runs only when a prefab was found.
		if(cellTemplate != null) {
			GameObject newCell = YYInstantiate(cellTemplate, cell.CellPosition, rotateModel);
			// Places a marker ahead of this cell. Its height depends on theme and scene, and its
			// offset depends on direction.
			if(cell.isShowDeathLine) {
				Quaternion deathRotate = Quaternion.identity;
				Vector3 deathVec = cell.CellPosition;

				

				// Height is `m_coinHeight` plus a table value. For example, Stone in scene 2 gives
				// `m_coinHeight` + 0.35, and Bridge in scene 3 gives `m_coinHeight` + 3.39. A
				// `ScenesId` outside 1–4 keeps the cell's own y.
				if(cell.CellTheme == enCellTheme.Stone) {
					if(ScenesId == 1) {
						deathVec.y = m_coinHeight + 0.27f;											
					} else if(ScenesId == 2) {
						deathVec.y = m_coinHeight + 0.35f;											
					}
					else if(ScenesId == 3 || ScenesId == 4) {
						deathVec.y = m_coinHeight + 0.51f;											
					}
				}else {
					if(ScenesId == 1) {
						deathVec.y = m_coinHeight + 1.52f;											
					}else if(ScenesId == 2) {
						deathVec.y = m_coinHeight + 3.36f;											
					}else if(ScenesId == 3 || ScenesId == 4) {
						deathVec.y = m_coinHeight + 3.39f;											
					}
				}

				// Pushes the marker 8 units forward along the running direction and faces it the
				// same way as the tile mapping. T-junction directions get neither the offset nor a
				// turn.
				switch(cell.CellDirection) {
				case enCellDir.North:
					deathVec.z += 8f;
					deathRotate = Quaternion.Euler(0, 0, 0);
				break;
				case enCellDir.South:
					deathVec.z -= 8f;
					deathRotate = Quaternion.Euler(0,180, 0);
				break;
				case enCellDir.East:
					deathVec.x += 8f;
					deathRotate = Quaternion.Euler(0, 90, 0);
				break;
				case enCellDir.West:
					deathVec.x -= 8f;
					deathRotate = Quaternion.Euler(0, 270, 0);
				break;
				}

				// Created with `Instantiate` and a cast, not `YYInstantiate`. The back-reference
				// `cs` is assigned before `createLine` is called with `friends.friendsName`.
				GameObject deathGameObj = (GameObject)Instantiate(YYGetPrefab("public/newDeadLine"), deathVec, deathRotate);
				deathGameObj.GetComponent<createfriendsDeath>().cs = this;
				deathGameObj.GetComponent<createfriendsDeath>().createLine(friends.friendsName);
				// These class flags are cleared once a marker is placed; `cell.isShowDeathLine`
				// itself is left as it is.
				isShowFriendsDeath = false;
				isCreateingDeathLine = false;
			}
			// Every tile goes on the ground layer, under this object, named with the current
			// counter value. For example, with `nextCellNumber` at 41 the tile is named "41", and
			// the counter becomes 42 further down.
			newCell.layer = groundLayerId;
			newCell.transform.parent = transform;
			newCell.name = nextCellNumber.ToString();	
			// Stone placement, reached only on the call where the countdown fired.
			if(isStone == true) {		
			Vector3 vecTime = newCell.transform.position;
			// On a Bridge the stone starts 5 units higher than the tile origin.
			if(cell.CellTheme == enCellTheme.Bridge) {
			vecTime.y += 5f;
			}
			// Picks one of three lanes. For North/South cells x is shifted by −0.84, +0.03 or
			// +0.9. For East/West cells z is shifted by +0.84, −0.03 or −0.9.
			int randomStonePos = Random.Range(0, 3);
			isCreateStone = false;
			newStone = null;
			switch(cell.CellDirection) {
			case enCellDir.North:
			isCreateStone = true;
			switch(randomStonePos) {
			case 0:
				vecTime.x -= 0.84f;
			break;	
			case 1:
				vecTime.x += 0.03f;
			break;	
			case 2:
				vecTime.x += 0.9f;
			break;
			}
			// Stone yaws are 180° from the tile mapping: North 180°, South 0°, East 270°, West
			// 90°.
			newStone = (GameObject)Instantiate(m_Stone, vecTime, Quaternion.Euler(new Vector3(0, 180, 0)));
			break;
			case enCellDir.South:
			isCreateStone = true;
			switch(randomStonePos) {
			case 0:
				vecTime.x -= 0.84f;
			break;	
			case 1:
				vecTime.x += 0.03f;
			break;	
			case 2:
				vecTime.x += 0.9f;
			break;
			}
			newStone = (GameObject)Instantiate(m_Stone, vecTime, Quaternion.Euler(Vector3.zero));
			break;
			case enCellDir.East:
			isCreateStone = true;
			switch(randomStonePos) {
			case 0:
				vecTime.z += 0.84f;
			break;	
			case 1:
				vecTime.z -= 0.03f;
			break;	
			case 2:
				vecTime.z -= 0.9f;
			break;
			}
			newStone = (GameObject)Instantiate(m_Stone, vecTime, Quaternion.Euler(new Vector3(0, 270, 0)));
			break;
			case enCellDir.West:
			isCreateStone = true;
			switch(randomStonePos) {
			case 0:
				vecTime.z += 0.84f;
			break;	
			case 1:
				vecTime.z -= 0.03f;
			break;	
			case 2:
				vecTime.z -= 0.9f;
			break;
			}
			newStone = (GameObject)Instantiate(m_Stone, vecTime, Quaternion.Euler(new Vector3(0, 90, 0)));
			break;
			}
			// `isCreateStone` is set true in each of the four branches, so it is true here
			// whenever one of them ran.
			newStone.GetComponent<stoneMoveScript>().isNsDiv = isCreateStone;
			newStone.name = "bigStone";
			// `Translate` defaults to local space; with a yaw-only rotation this still lifts the
			// stone 0.2 straight up.
			newStone.transform.Translate(Vector3.up * 0.2f);
			newStone.transform.parent = transform;
			// The cell keeps a link to its stone. `newStone` stays set after this, and the
			// countdown at the top of the method fires only while it is null.
			cell.fourStone = newStone;
			isStone = false;
			}
			if(isCreateFour == true) {
				fourOxString = nextCellNumber;
			}

			// Base height for the boss pickup. Stone gives +1.7, and Bridge gives +4.7 in scenes
			// 2–4 or +3.2 otherwise, before the boss-specific drop.
			Vector3 vecT = cell.CellPosition;
			vecT.y += 1.7f;
			if(cell.CellTheme == enCellTheme.Bridge) {
				if(ScenesId == 2 || ScenesId == 3 || ScenesId == 4) {
					vecT.y += 3f;
				}else {
					vecT.y += 1.5f;
				}
			}

			// A boss pickup is placed only during a boss stage, while the boss is alive, outside
			// the boss run time, and once `bossRunDistance` has passed the `BossRun` threshold.
			if(isStateBoss == true && bossRunDistance > BossRun && bossSet.BossIsDead == false && isBossRunTime == false){
					GameObject propAttackTemplate = YYGetPrefab("public/Prefabs/m_BossPorp");
					switch(cell.CellDirection){
					case enCellDir.East:
					case enCellDir.West:
						// 5–9 out of 0–9 is an even split between +0.6 and −0.3 across the track.
						if(Random.Range(0, 10) > 4){
							vecT.z += 0.6f;
						}else{
							vecT.z -= 0.3f;
						}
						break;
					case enCellDir.North:
					case enCellDir.South:
						if(Random.Range(0, 10) > 4){
							vecT.x += 0.6f;
						}else{
							vecT.x -= 0.3f;
						}
						break;
					}

					// Raising the threshold by 50 makes the next boss pickup wait for 50 more
					// units of `bossRunDistance`. For example, a threshold of 100 becomes 150.
					BossRun += 50;

					// Final heights: Stone is 1.7 − 1.2 = 0.5 above the cell; a Bridge in scene 2
					// is 1.7 + 3 − 1.6 = 3.1.
					if(cell.CellTheme == enCellTheme.Bridge){
						vecT.y -= 1.6f;
					}else{
						vecT.y -= 1.2f;
					}
				
					GameObject propAttack = YYInstantiate(propAttackTemplate, vecT, rotateModel);
					cell.m_BossAttackList = propAttack;
			}

			// Syncs the new tile with the current invincibility state. `onChangeInvincible`
			// receives `isInvincible`, so it gets false when only traffic invincibility is active.
			if(isInvincible == false && isTrfficInvincible == false) {
				newCell.GetComponent<InvincibleCellScript>().onChangeNotInvincible();
			}else {
				newCell.GetComponent<InvincibleCellScript>().onChangeInvincible(isInvincible);
			}


			// The counter advances only when a tile is built, so names stay consecutive across
			// cells that got a model.
			nextCellNumber += 1;	
			cell.CellModel = newCell;
			cell.isUsing = true;

			int hasProp = Random.Range(0, 10);

			if(hasProp > 3) {
				if(cell.CellType != enCellType.ChangeTheme) {
				Quaternion rot = Quaternion.identity;
						
				Vector3 vec2 = Vector3.zero;
				Vector3 vec3 = cell.CellPosition;
				Vector3 vec4 = cell.CellPosition;
				if(cell.CellDirection == enCellDir.North || cell.CellDirection == enCellDir.South) {
						rot = Quaternion.Euler(0f, 0f, 0f);
						vec3.z += 7f;
						vec4.z -= 7f;
						if(cell.CellDirection == enCellDir.North) {
							vec3.x -= 0.1f;
							vec4.x -= 0.1f;
						}else {
							vec3.x += 0.1f;
							vec4.x += 0.1f;
						}
				}

				if(cell.CellDirection == enCellDir.East || cell.CellDirection == enCellDir.West) {
						rot = Quaternion.Euler(0f, 90f, 0f);						
						vec3.x += 7f;
						vec4.x -= 7f;
						if(cell.CellDirection == enCellDir.East) {
							vec3.z += 0.1f;
							vec4.z += 0.1f;
						}else {
							vec3.z -= 0.1f;
							vec4.z -= 0.1f;
						}
				}
				}
			}
			// In scene 2, 7 rolls out of 10 (3–9) add decorative columns to the cell.
			if(ScenesId == 2 && Random.Range(0, 10) > 2) {
			  GameObject columnTemplate;
			  Vector3 tempVec = cell.CellPosition;
				Vector3 tempVec2 = cell.CellPosition;
				tempVec.y = 0.28f;
				tempVec2.y = 0.28f;
			  Quaternion newRotate = Quaternion.Euler(0f, 0f, 0f);
				Quaternion newRotate2 = Quaternion.Euler(0f, 0f, 0f);

				int createNumber = 0;

				// Turn cells end the method here, so they never get columns. Nothing after this
				// block would be skipped.
				if(cell.CellType != enCellType.TurnLeft && cell.CellType != enCellType.TurnRight)
				{
					createNumber = Random.Range(0, 3);
				}else {
					return;
				}
				
			  // Columns stand 15 units to the side of the cell centre at a fixed absolute height
			  // of 0.28, whatever the cell's own height.
			  float f = 15;
			  switch(cell.CellDirection) {
				  case enCellDir.East:
				  case enCellDir.West:
					  // `createNumber` is 0 for a column on the positive side, 1 for the negative
					  // side, and 2 for both. Each column is added to `cell.m_deco`.
					  switch(createNumber) {
						  case 0:
							  tempVec.z += f;
							  if(cell.CellDirection == enCellDir.East) {
								  newRotate = Quaternion.Euler(0, 200, 0);
							  }else {
								  newRotate = Quaternion.Euler(0, 160, 0);
							  }
							  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
							  cell.m_deco.Add(columnTemplate);
							  break;
						  case 1:
							  tempVec.z -= f;
							  if(cell.CellDirection == enCellDir.East) {
								  newRotate = Quaternion.Euler(0, -20, 0);
							  }else {
								  newRotate = Quaternion.Euler(0, 20, 0);
							  }
							  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
							  cell.m_deco.Add(columnTemplate);
							  break;
						  case 2:
							  tempVec.z += f;
							  if(cell.CellDirection == enCellDir.East) {
								  newRotate = Quaternion.Euler(0, 200, 0);
							  }else {
								  newRotate = Quaternion.Euler(0, 160, 0);
							  }

							  tempVec2.z -= f;
							  if(cell.CellDirection == enCellDir.East) {
								  newRotate2 = Quaternion.Euler(0, -20, 0);
							  }else {
								  newRotate2 = Quaternion.Euler(0, 20, 0);
							  }

							  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
							  cell.m_deco.Add(columnTemplate);	

								columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec2, newRotate2);
							  cell.m_deco.Add(columnTemplate);	
							  break;
					  }
					  break;
				  case enCellDir.North:
				  case enCellDir.South:
					  switch(createNumber) {
						  case 0:
							  tempVec.x += f;
							  if(cell.CellDirection == enCellDir.South) {
								  newRotate = Quaternion.Euler(0, 290, 0);
							  }else {
								  newRotate = Quaternion.Euler(0, 70, 0);
							  }
							  columnTemplate =  YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
							  cell.m_deco.Add(columnTemplate);
							  break;
						  case 1:
							  tempVec.x -= f;
							  if(cell.CellDirection == enCellDir.South) {
								  newRotate = Quaternion.Euler(0, 70, 0);
							  }else {
								  newRotate = Quaternion.Euler(0, 290, 0);
							  }
							  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
							  cell.m_deco.Add(columnTemplate);
							  break;
						  case 2:
							  tempVec.x += f;
							  if(cell.CellDirection == enCellDir.South) {
								  newRotate = Quaternion.Euler(0, 290, 0);
							  }else {
								  newRotate = Quaternion.Euler(0, 70, 0);
							  }

							  tempVec2.x -= f;
							  if(cell.CellDirection == enCellDir.South) {
								  newRotate2 = Quaternion.Euler(0, 70, 0);
							  }else {
								  newRotate2 = Quaternion.Euler(0, 290, 0);
							  }
							  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
							  cell.m_deco.Add(columnTemplate);
							  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec2, newRotate2);
							  cell.m_deco.Add(columnTemplate);
							  break;
					  }
					  break;
				  // A T-junction gets one column, always, on the side opposite the neighbour its
				  // prefab branch required. For example, EastWest needs `NeighbourS`, so its
				  // column goes at +z.
				  case enCellDir.EastWest:
					  tempVec.z += f;
					  newRotate = Quaternion.Euler(0, 180, 0);
					  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
					  cell.m_deco.Add(columnTemplate);
					  break;
				  case enCellDir.WestEast:
					  tempVec.z -= f;
					  newRotate = Quaternion.Euler(0, 0, 0);
					  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
					  cell.m_deco.Add(columnTemplate);
					  break;
				  case enCellDir.NorthSouth:
					  tempVec.x += f;
					  newRotate = Quaternion.Euler(0, 270, 0);
					  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
					  cell.m_deco.Add(columnTemplate);
					  break;
				  case enCellDir.SouthNorth:
					  tempVec.x -= f;
					  newRotate = Quaternion.Euler(0, 90, 0);
					  columnTemplate = YYInstantiate(YYGetPrefab(levelName+"/Prefabs/m_Column"), tempVec, newRotate);
					  cell.m_deco.Add(columnTemplate);
	 				  break;
			  }
		  }
		}
	}
}
