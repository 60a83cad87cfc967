/*
 * Spawns random objects on a fixed rhythm. Update adds the frame's scaled delta time to timer and
 * calls Spawn once it reaches 0.2 seconds. Spawn zeroes timer, then independently draws one of
 * twenty spawn transforms and one of twenty prefabs. It instantiates the prefab at that
 * transform's position and rotation and schedules the copy for destruction after lifetime seconds.
 * Time.deltaTime is zero at a time scale of 0, so the timer and spawning stop while time is
 * frozen.
 */
using System;
using UnityEngine;

[Serializable]
public class spawn_balls : MonoBehaviour {
	/// <summary>
	/// Refreshed every frame from the PlayerPrefs key "yourScore"; it reads 0 if that key was never
	/// written.
	/// </summary>
	public int score;
	public float spawnSpeed = 1;
	public float timer;
	/// <summary>
	/// Seconds each spawned copy lives; with the default 2 and a spawn about every 0.2 seconds,
	/// roughly ten copies exist at once.
	/// </summary>
	public float lifetime = 2;
	public float smooth = 0.1f;
	/// <summary>
	/// Set true on entry to Spawn and false at its end; Update advances timer only while it is
	/// false.
	/// </summary>
	public bool spawning;
	/// <summary>
	/// Prefab slots matched to values of r2 in Spawn: prefab1 for 1 through prefab20 for 20.
	/// </summary>
	public GameObject prefab1;
	public GameObject prefab2;
	public GameObject prefab3;
	public GameObject prefab4;
	public GameObject prefab5;
	public GameObject prefab6;
	public GameObject prefab7;
	public GameObject prefab8;
	public GameObject prefab9;
	public GameObject prefab10;
	public GameObject prefab11;
	public GameObject prefab12;
	public GameObject prefab13;
	public GameObject prefab14;
	public GameObject prefab15;
	public GameObject prefab16;
	public GameObject prefab17;
	public GameObject prefab18;
	public GameObject prefab19;
	public GameObject prefab20;
	/// <summary>
	/// Spawn points matched to values of r1 in Spawn in the same way.
	/// </summary>
	public Transform spawn1;
	public Transform spawn2;
	public Transform spawn3;
	public Transform spawn4;
	public Transform spawn5;
	public Transform spawn6;
	public Transform spawn7;
	public Transform spawn8;
	public Transform spawn9;
	public Transform spawn10;
	public Transform spawn11;
	public Transform spawn12;
	public Transform spawn13;
	public Transform spawn14;
	public Transform spawn15;
	public Transform spawn16;
	public Transform spawn17;
	public Transform spawn18;
	public Transform spawn19;
	public Transform spawn20;
	public virtual void Update() {
		score = PlayerPrefs.GetInt("yourScore");
		if (!spawning) {
			timer += Time.deltaTime;
		}
		// Example: at 60 frames per second each deltaTime is about 0.0167, so timer reaches 0.2
		// around the twelfth frame, giving about five spawns per second.
		if (!(timer < 0.2f)) {
			Spawn();
		}
	}
	public virtual void Awake() {
	}
	public virtual void Spawn() {
		spawning = true;
		// Zeroing rather than subtracting 0.2 drops any overshoot, so the gap between spawns is
		// never shorter than 0.2 seconds.
		timer = 0;
		// Integer Random.Range excludes its upper bound, so r1 and r2 each fall in 1 to 20 with
		// equal chance. The two draws are independent, so any prefab can appear at any spawn
		// point.
		var r1 = Mathf.Abs(UnityEngine.Random.Range(1, 21));
		var r2 = Mathf.Abs(UnityEngine.Random.Range(1, 21));
		Transform t = null;
		GameObject p = null;
		// Every value from 1 to 20 has its own branch, so exactly one spawn field is chosen.
		if (r1 == 1) {
			t = spawn1;
		} else {
			if (r1 == 2) {
				t = spawn2;
			} else {
				if (r1 == 3) {
					t = spawn3;
				} else {
					if (r1 == 4) {
						t = spawn4;
					} else {
						if (r1 == 5) {
							t = spawn5;
						} else {
							if (r1 == 6) {
								t = spawn6;
							} else {
								if (r1 == 7) {
									t = spawn7;
								} else {
									if (r1 == 8) {
										t = spawn8;
									} else {
										if (r1 == 9) {
											t = spawn9;
										} else {
											if (r1 == 10) {
												t = spawn10;
											} else {
												if (r1 == 11) {
													t = spawn11;
												} else {
													if (r1 == 12) {
														t = spawn12;
													} else {
														if (r1 == 13) {
															t = spawn13;
														} else {
															if (r1 == 14) {
																t = spawn14;
															} else {
																if (r1 == 15) {
																	t = spawn15;
																} else {
																	if (r1 == 16) {
																		t = spawn16;
																	} else {
																		if (r1 == 17) {
																			t = spawn17;
																		} else {
																			if (r1 == 18) {
																				t = spawn18;
																			} else {
																				if (r1 == 19) {
																					t = spawn19;
																				} else {
																					if (r1 == 20) {
																						t = spawn20;
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Same mapping for r2 onto the prefab fields.
		if (r2 == 1) {
			p = prefab1;
		} else {
			if (r2 == 2) {
				p = prefab2;
			} else {
				if (r2 == 3) {
					p = prefab3;
				} else {
					if (r2 == 4) {
						p = prefab4;
					} else {
						if (r2 == 5) {
							p = prefab5;
						} else {
							if (r2 == 6) {
								p = prefab6;
							} else {
								if (r2 == 7) {
									p = prefab7;
								} else {
									if (r2 == 8) {
										p = prefab8;
									} else {
										if (r2 == 9) {
											p = prefab9;
										} else {
											if (r2 == 10) {
												p = prefab10;
											} else {
												if (r2 == 11) {
													p = prefab11;
												} else {
													if (r2 == 12) {
														p = prefab12;
													} else {
														if (r2 == 13) {
															p = prefab13;
														} else {
															if (r2 == 14) {
																p = prefab14;
															} else {
																if (r2 == 15) {
																	p = prefab15;
																} else {
																	if (r2 == 16) {
																		p = prefab16;
																	} else {
																		if (r2 == 17) {
																			p = prefab17;
																		} else {
																			if (r2 == 18) {
																				p = prefab18;
																			} else {
																				if (r2 == 19) {
																					p = prefab19;
																				} else {
																					if (r2 == 20) {
																						p = prefab20;
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// The copy takes the spawn point's rotation as well as its position.
		GameObject g = (GameObject)Instantiate(p, t.position, t.rotation);
		// The delayed Destroy removes the copy after lifetime seconds, unless something else
		// destroys it first.
		Destroy(g, lifetime);
		spawning = false;
	}
}
