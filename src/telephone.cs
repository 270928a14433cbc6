/*
 * Drives an in-game phone keypad. active() opens and closes the phone view, swapping player
 * control and UI, and numbers() takes each pressed key. Keys are stored in numbs at index put and
 * checked position by position against two seven-key codes, lighting lamps for one code and
 * resetting all progress on a mismatch. The lamp code starts a hint sequence that Update steps
 * through upl() every three seconds before handing control back and calling scp173.waiting() and
 * later killed(). The other code, accepted once, opens an animated object and adds this object's
 * item to the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class telephone : MonoBehaviour
{
	/// <summary>
	/// Progress flags for each code position. A flag stays true once its key matched, so later
	/// presses skip rechecking that position. Every reset clears them all together.
	/// </summary>
	public bool zero;
	public bool one;
	public bool two;
	public bool three;
	public bool four;
	public bool five;
	public bool five_2;
	public bool six;
	public bool seven;
	public bool eight;
	public bool nine;
	public bool eleven;
	public bool twelve;
	public bool eleven_secret;
	public bool six_secret;
	public bool six_secret2;
	public bool six_secret3;
	public bool two_secret;
	public bool one_secret;
	public bool nine_secret;
	public Camera Player;
	public Light Flash;
	public Light Spot;
	public GameObject but0;
	public GameObject but1;
	public GameObject but2;
	public GameObject but3;
	public GameObject but4;
	public GameObject but5;
	public GameObject but6;
	public GameObject but7;
	public GameObject but8;
	public GameObject but9;
	public GameObject but11;
	public GameObject but12;
	public GameObject opened;
	public GameObject UI_telephone;
	public GameObject UI_camera;
	public GameObject UI_Back;
	public GameObject UI_invent;
	public GameObject UI_light;
	public GameObject UI_take;
	public GameObject blesk;
	public GameObject text_book;
	/// <summary>
	/// Lamps switched from the off to the on material as each key of the lamp code matches.
	/// </summary>
	public GameObject en1;
	public GameObject en2;
	public GameObject en3;
	public GameObject en4;
	public GameObject en5;
	public GameObject en6;
	public GameObject en7;
	public Text text;
	/// <summary>
	/// col is the hint step shown by upl(). timer counts seconds since the last step, and
	/// active_text keeps Update stepping.
	/// </summary>
	int col;
	float timer;
	bool active_text;
	public Material off;
	public Material on;
	/// <summary>
	/// Slot in numbs for the next key. It returns to 0 on a reset or after the seventh key, so
	/// numbs needs at least seven entries.
	/// </summary>
	public int put;
	public int[] numbs;
	bool active_cam;
	/// <summary>
	/// Its GameObject also holds the ViewController and MoveController that the phone switches back
	/// on.
	/// </summary>
	public PointerController script;
	public InventoryControl inventoryControl;
	/// <summary>
	/// Set once the other code is accepted. It blocks a second acceptance, and while it is set,
	/// closing the phone destroys chalk and calls ads.adv_show_now().
	/// </summary>
	public bool activ_secret;
	public scp_173 scp173;
	public GameObject chalk;
	public AudioClip horror_sound;
	public AudioSource fonMusic;
	public language ads;

	/// <summary>
	/// Picks the hint line for col from the five sets chosen by the PlayerPrefs int language,
	/// values 0 to 4. Steps 2 and 8 or higher have no line, so the previous text stays. Any other
	/// language value changes nothing.
	/// </summary>
	void upl(){
		if (PlayerPrefs.GetInt ("language") == 0) {
			if (col == 0) {
				text.text = " ...в поезде есть тумбочка...";
			} else if (col == 1) {
				text.text = " ... Запомни последовательность...";
			} else if (col == 3) {
				text.text = "... Открывай ...";
			} else if (col == 4) {
				text.text = " ... третий, второй и первый...";
			} else if (col == 5) {
				text.text = " ... Закрывай первый и второй...";
			} else if (col == 6) {
				text.text = " ... Скорее...";
			} else if (col == 7) {
				text.text = " ... Он идет за тобой...";
			}
		} else if(PlayerPrefs.GetInt ("language") == 1){
			if (col == 0) {
				text.text = " ...there is a curbstone in the train...";
			} else if (col == 1) {
				text.text = " ... Remember the sequence...";
			} else if (col == 3) {
				text.text = "... open ...";
			} else if (col == 4) {
				text.text = " ... third, second and first...";
			} else if (col == 5) {
				text.text = " ... Close the first and second..";
			} else if (col == 6) {
				text.text = " ... Hurry!...";
			} else if (col == 7) {
				text.text = " ... He's coming for you...";
			}
		} else if(PlayerPrefs.GetInt ("language") == 2){
			if (col == 0) {
				text.text = " ...Der Zug hat einen Nachttisch...";
			} else if (col == 1) {
				text.text = " ... Erinnere dich an die Reihenfolge...";
			} else if (col == 3) {
				text.text = "... Öffne es ...";
			} else if (col == 4) {
				text.text = " ... dritte, zweite und erste...";
			} else if (col == 5) {
				text.text = " ... Schließe das erste und das zweite...";
			} else if (col == 6) {
				text.text = " ... Eher!...";
			} else if (col == 7) {
				text.text = " ... Er folgt dir...";
			}
		} else if(PlayerPrefs.GetInt ("language") == 3){
			if (col == 0) {
				text.text = " ...pociąg ma szafkę nocną...";
			} else if (col == 1) {
				text.text = " ... Zapamiętaj kolejność...";
			} else if (col == 3) {
				text.text = "... Otwórz to ...";
			} else if (col == 4) {
				text.text = " ... trzecie, drugie i pierwsze...";
			} else if (col == 5) {
				text.text = " ... Zamknij pierwszy i drugi...";
			} else if (col == 6) {
				text.text = " ... Szybciej!...";
			} else if (col == 7) {
				text.text = " ... Śledzi cię...";
			}
		}else if(PlayerPrefs.GetInt ("language") == 4){
			if (col == 0) {
				text.text = " ...в поїзді є тумбочка...";
			} else if (col == 1) {
				text.text = " ... Запам'ятай послідовність...";
			} else if (col == 3) {
				text.text = "... Відкривай ...";
			} else if (col == 4) {
				text.text = " ... третій, другий та перший....";
			} else if (col == 5) {
				text.text = " ... Закривай перший потiм другий...";
			} else if (col == 6) {
				text.text = " ... Швидше!...";
			} else if (col == 7) {
				text.text = " ... Він йде за тобою...";
			}
		}
	}
	/// <summary>
	/// Steps the hints every 3 s. Col 0 is shown at the start, col 1 at 3 s, and col 7 at 21 s. At
	/// col 8 (24 s) control returns and waiting() runs. The timer is not zeroed there, so the next
	/// frame reaches col 9, and three more 3 s steps reach col 12, where killed() runs and stepping
	/// stops.
	/// </summary>
	void Update(){
		if (active_text == true) {
			timer += Time.deltaTime * 1f;
			if (timer >= 3) {
				col += 1;
				// Same restore as closing the phone in active(), but this component stays enabled,
				// which lets the countdown go on to col 12.
				if (col == 8) {
					text.text = string.Empty;
					script.enabled = true;
					active_cam = false;
					Player.enabled = true;  
					UI_telephone.SetActive (false);
					UI_camera.SetActive (false);
					UI_Back.SetActive (false);
					script.GetComponent<ViewController> ().active_vies = true;
					script.GetComponent<ViewController> ().enabled = true;
					script.GetComponent<MoveController> ().active_walk = true;
					script.GetComponent<MoveController> ().enabled = true;
					UI_invent.SetActive (true);
					UI_light.SetActive (true);
					Flash.enabled = true;
					Spot.enabled = true;
					scp173.waiting ();
				} else if (col == 12) {
					scp173.killed ();
					// Zeroing col and active_text lets a later correct entry start the hints again
					// from the first line.
					col = 0;
					active_text = false;
				} else {
					upl ();
					timer = 0;
				}
			}
		}
	}
	/// <summary>
	/// Toggles the phone view. Closing restores the camera, pointer, view and walk control and the
	/// gameplay UI, then disables this component, which also stops Update and halts any running
	/// hint countdown. Opening disables the pointer, shows the phone UI and hides the inventory,
	/// light and take UI and both lights.
	/// </summary>
	public void active(){
		if (active_cam == true) {
			script.enabled = true;
			active_cam = false;
			Player.enabled = true;  
			script.GetComponent<ViewController> ().active_vies = true;
			script.GetComponent<ViewController> ().enabled = true;
			script.GetComponent<MoveController> ().active_walk = true;
			script.GetComponent<MoveController> ().enabled = true;
			UI_telephone.SetActive (false);
			UI_camera.SetActive (false);
			UI_Back.SetActive (false);
			UI_invent.SetActive (true);
			UI_light.SetActive (true);
			Flash.enabled = true;
			Spot.enabled = true;
			if (activ_secret == true) {
				Destroy (chalk);
				ads.adv_show_now ();
			}
			gameObject.GetComponent<telephone>().enabled = false;
		} else {
			script.enabled = false;
			active_cam = true;
			UI_telephone.SetActive (true);
			UI_camera.SetActive (true);
			UI_Back.SetActive (true);
			blesk.SetActive (false);
			UI_invent.SetActive (false);
			UI_light.SetActive (false);
			UI_take.SetActive (false);
			Flash.enabled = false;
			Spot.enabled = false;
		}
	}
	/// <summary>
	/// Records one key. Whole-code checks run first, then a nested chain tests the positions in
	/// order. A level passes if its flag is set, or if put has just reached it and the new key
	/// matches, paired with the previous slot so the two codes do not mix. Example: 5 lights en1
	/// and 3 then lights en2, but a 4 in place of the 3 fails level 2 at put == 2 and resets.
	/// </summary>
	public void numbers(int numb){
		numbs[put] = numb;
		put++;
		// Can match only once the seventh key is stored, because unused slots hold 0 and slot 6
		// must be 8. Shows the hint for the current col and plays horror_sound.
		if (numbs [0] == 5 && numbs [1] == 3 && numbs [2] == 7 && numbs [3] == 5 && numbs [4] == 1 && numbs [5] == 0 && numbs [6] == 8)
		{
			Debug.Log ("OK");
			upl ();
			active_text = true;
			fonMusic.clip = horror_sound;
			fonMusic.PlayOneShot (fonMusic.clip, 100.5f);
		}else if(numbs[0] == 11 && numbs[1] == 6 && numbs[2] == 6 && numbs[3] == 6 &&  numbs[4] == 2 && numbs[5] == 1 && numbs[6] == 9 && activ_secret == false)
		{
			// Plays the sound, runs the opened animation, adds the item and clears flags and
			// digits. Lamps play no part in this code.
			Debug.Log ("Scret");
			fonMusic.clip = horror_sound;
			fonMusic.PlayOneShot (fonMusic.clip, 100.5f);
			opened.GetComponent<Animator> ().Play ("opened");
			five = false;
			three = false;
			seven = false;
			five_2 = false;
			one = false;
			zero = false;
			eight = false;
			one_secret = false;
			two_secret = false;
			six_secret = false;
			six_secret2 = false;
			six_secret3 = false;
			eleven_secret = false;
			nine_secret = false;
			// Reads the item from an ItemTypes component on this same object.
			ItemTypes s = gameObject.GetComponent<ItemTypes>();
			inventoryControl.AddInventoryItem(s.itemType, s.combineItem, s.resultItem);
			activ_secret = true;
			put = 0;
			numbs [0] = 0;
			numbs [1] = 0;
			numbs [2] = 0;
			numbs [3] = 0;
			numbs [4] = 0;
			numbs [5] = 0;
			numbs [6] = 0;
		}
		// Level 1 passes on 5 or 11 as the first key, or on a flag set earlier. Any other first
		// key, and the put of 0 right after the other code is accepted, fall to the final else.
		if (numbs[0] == 5 && put == 1 ||  five == true ||  numbs[0] == 11 && put == 1 ||  eleven_secret == true) {
			if (numbs [0] == 5) {
				five = true;
				en1.GetComponent<Renderer>().material = on;
			} else if (numbs [0] == 11) {
				eleven_secret = true;
			}
			if (numbs[0] == 5 && numbs[1] == 3 && put == 2 ||  three == true ||  numbs[0] == 11 && numbs[1] == 6 && put == 2 ||  six_secret == true) {
				if (numbs [1] == 3) {
					three = true;
					en2.GetComponent<Renderer> ().material = on;
				} else if (numbs[1] == 6) {
					six_secret = true;
				}
				// Levels 3 to 7 repeat the pattern. The keys 5 3 7 5 1 0 8 light en1 to en7 in
				// turn, while 11 6 6 6 2 1 9 only sets the *_secret flags.
				if (numbs[1] == 3 && numbs[2] == 7 && put == 3 ||  seven == true ||  numbs[1] == 6 && numbs[2] == 6 && put == 3 ||  six_secret2 == true) {
					if (numbs [2] == 7) {
						seven = true;
						en3.GetComponent<Renderer>().material = on;
					} else if (numbs [2] == 6) {
						six_secret2 = true;
					}
					if (numbs[2] == 7 && numbs[3] == 5 && put == 4 || five_2 == true ||  numbs[2] == 6 && numbs[3] == 6 && put == 4 ||  six_secret3 == true) {
						if (numbs [3] == 5) {
							five_2 = true;
							en4.GetComponent<Renderer> ().material = on;
						} else if (numbs [3] == 6) {
							six_secret3 = true;
						}
						if (numbs [3] == 5 && numbs [4] == 1 && put == 5 || one == true ||  numbs[3] == 6 && numbs[4] == 2 && put == 5 ||  two_secret == true) {
							if (numbs [4] == 1) {
								one = true;
								en5.GetComponent<Renderer>().material = on;
							} else if (numbs [4] == 2) {
								two_secret = true;
							}
							if (numbs [4] == 1 && numbs [5] == 0 && put == 6 || zero == true ||  numbs[4] == 2 && numbs[5] == 1 && put == 6 ||  one_secret == true) {
								if (numbs [5] == 0) {
									zero = true;
									en6.GetComponent<Renderer> ().material = on;
								} else if (numbs [5] == 1) {
									one_secret = true;
								}
								// This level is also entered whenever zero or one_secret is set,
								// which level 6 has just done. A wrong seventh key is therefore
								// cleared by the put == 7 block below, not by this level's else.
								if (numbs [5] == 0 && numbs [6] == 8 && put == 7 || zero == true || numbs[5] == 1 && numbs[6] == 9 && put == 7 || one_secret == true) {
									// The last key of the lamp code lights en7 and hides the back
									// button. The put == 7 block below then turns every lamp off
									// again in the same call.
									if (numbs [6] == 8) {
										en7.GetComponent<Renderer> ().material = on;
										UI_Back.SetActive (false);
										one_secret = false;
										two_secret = false;
										six_secret = false;
										six_secret2 = false;
										six_secret3 = false;
										eleven_secret = false;
										nine_secret = false;
									}else if(numbs[6] == 9){
										
									}
								} else {
									// Reset: all flags cleared, all seven lamps off, put and every
									// slot back to 0. Each level below repeats the same reset.
									five = false;
									three = false;
									seven = false;
									five_2 = false;
									one = false;
									zero = false;
									eight = false;
									one_secret = false;
									two_secret = false;
									six_secret = false;
									six_secret2 = false;
									six_secret3 = false;
									eleven_secret = false;
									nine_secret = false;
									en1.GetComponent<Renderer>().material = off;
									en2.GetComponent<Renderer>().material = off;
									en3.GetComponent<Renderer>().material = off;
									en4.GetComponent<Renderer>().material = off;
									en5.GetComponent<Renderer>().material = off;
									en6.GetComponent<Renderer>().material = off;
									en7.GetComponent<Renderer>().material = off;
									put = 0;
									numbs [0] = 0;
									numbs [1] = 0;
									numbs [2] = 0;
									numbs [3] = 0;
									numbs [4] = 0;
									numbs [5] = 0;
									numbs [6] = 0;
								}
							} else if(put == 6) {
								// Resets only when put equals this level's position. A level not
								// yet reached is left waiting for its key.
								five = false;
								three = false;
								seven = false;
								five_2 = false;
								one = false;
								zero = false;
								eight = false;
								one_secret = false;
								two_secret = false;
								six_secret = false;
								six_secret2 = false;
								six_secret3 = false;
								eleven_secret = false;
								nine_secret = false;
								en1.GetComponent<Renderer>().material = off;
								en2.GetComponent<Renderer>().material = off;
								en3.GetComponent<Renderer>().material = off;
								en4.GetComponent<Renderer>().material = off;
								en5.GetComponent<Renderer>().material = off;
								en6.GetComponent<Renderer>().material = off;
								en7.GetComponent<Renderer>().material = off;
								put = 0;
								numbs [0] = 0;
								numbs [1] = 0;
								numbs [2] = 0;
								numbs [3] = 0;
								numbs [4] = 0;
								numbs [5] = 0;
								numbs [6] = 0;
							}
						} else if(put == 5) {
							five = false;
							three = false;
							seven = false;
							five_2 = false;
							one = false;
							zero = false;
							eight = false;
							one_secret = false;
							two_secret = false;
							six_secret = false;
							six_secret2 = false;
							six_secret3 = false;
							eleven_secret = false;
							nine_secret = false;
							en1.GetComponent<Renderer>().material = off;
							en2.GetComponent<Renderer>().material = off;
							en3.GetComponent<Renderer>().material = off;
							en4.GetComponent<Renderer>().material = off;
							en5.GetComponent<Renderer>().material = off;
							en6.GetComponent<Renderer>().material = off;
							en7.GetComponent<Renderer>().material = off;
							put = 0;
							numbs [0] = 0;
							numbs [1] = 0;
							numbs [2] = 0;
							numbs [3] = 0;
							numbs [4] = 0;
							numbs [5] = 0;
							numbs [6] = 0;
						}
					} else if(put == 4) {
						five = false;
						three = false;
						seven = false;
						five_2 = false;
						one = false;
						zero = false;
						eight = false;
						one_secret = false;
						two_secret = false;
						six_secret = false;
						six_secret2 = false;
						six_secret3 = false;
						eleven_secret = false;
						nine_secret = false;
						en1.GetComponent<Renderer>().material = off;
						en2.GetComponent<Renderer>().material = off;
						en3.GetComponent<Renderer>().material = off;
						en4.GetComponent<Renderer>().material = off;
						en5.GetComponent<Renderer>().material = off;
						en6.GetComponent<Renderer>().material = off;
						en7.GetComponent<Renderer>().material = off;
						put = 0;
						numbs [0] = 0;
						numbs [1] = 0;
						numbs [2] = 0;
						numbs [3] = 0;
						numbs [4] = 0;
						numbs [5] = 0;
						numbs [6] = 0;
					}
				}else if(put == 3) {
					five = false;
					three = false;
					seven = false;
					five_2 = false;
					one = false;
					zero = false;
					eight = false;
					one_secret = false;
					two_secret = false;
					six_secret = false;
					six_secret2 = false;
					six_secret3 = false;
					eleven_secret = false;
					nine_secret = false;
					en1.GetComponent<Renderer>().material = off;
					en2.GetComponent<Renderer>().material = off;
					en3.GetComponent<Renderer>().material = off;
					en4.GetComponent<Renderer>().material = off;
					en5.GetComponent<Renderer>().material = off;
					en6.GetComponent<Renderer>().material = off;
					en7.GetComponent<Renderer>().material = off;
					put = 0;
					numbs [0] = 0;
					numbs [1] = 0;
					numbs [2] = 0;
					numbs [3] = 0;
					numbs [4] = 0;
					numbs [5] = 0;
					numbs [6] = 0;
				}
			}else if(put == 2) {
				five = false;
				three = false;
				seven = false;
				five_2 = false;
				one = false;
				zero = false;
				eight = false;
				one_secret = false;
				two_secret = false;
				six_secret = false;
				six_secret2 = false;
				six_secret3 = false;
				eleven_secret = false;
				nine_secret = false;
				en1.GetComponent<Renderer>().material = off;
				en2.GetComponent<Renderer>().material = off;
				en3.GetComponent<Renderer>().material = off;
				en4.GetComponent<Renderer>().material = off;
				en5.GetComponent<Renderer>().material = off;
				en6.GetComponent<Renderer>().material = off;
				en7.GetComponent<Renderer>().material = off;
				put = 0;
				numbs [0] = 0;
				numbs [1] = 0;
				numbs [2] = 0;
				numbs [3] = 0;
				numbs [4] = 0;
				numbs [5] = 0;
				numbs [6] = 0;
			}
		}else{
				// This reset runs for any first key other than 5 or 11, whatever put is.
				five = false;
				three = false;
				seven = false;
				five_2 = false;
				one = false;
				zero = false;
				eight = false;
				one_secret = false;
				two_secret = false;
				six_secret = false;
				six_secret2 = false;
				six_secret3 = false;
				eleven_secret = false;
				nine_secret = false;
				en1.GetComponent<Renderer>().material = off;
				en2.GetComponent<Renderer>().material = off;
				en3.GetComponent<Renderer>().material = off;
				en4.GetComponent<Renderer>().material = off;
				en5.GetComponent<Renderer>().material = off;
				en6.GetComponent<Renderer>().material = off;
				en7.GetComponent<Renderer>().material = off;
				put = 0;
				numbs [0] = 0;
				numbs [1] = 0;
				numbs [2] = 0;
				numbs [3] = 0;
				numbs [4] = 0;
				numbs [5] = 0;
				numbs [6] = 0;
		}
		// Ends every seven-key entry, matched or not, so the next press starts a new code from
		// slot 0.
		if (put == 7) {
			put = 0;
			numbs [0] = 0;
			numbs [1] = 0;
			numbs [2] = 0;
			numbs [3] = 0;
			numbs [4] = 0;
			numbs [5] = 0;
			numbs [6] = 0;
			five = false;
			three = false;
			seven = false;
			five_2 = false;
			one = false;
			zero = false;
			eight = false;
			one_secret = false;
			two_secret = false;
			six_secret = false;
			six_secret2 = false;
			six_secret3 = false;
			eleven_secret = false;
			nine_secret = false;
			en1.GetComponent<Renderer>().material = off;
			en2.GetComponent<Renderer>().material = off;
			en3.GetComponent<Renderer>().material = off;
			en4.GetComponent<Renderer>().material = off;
			en5.GetComponent<Renderer>().material = off;
			en6.GetComponent<Renderer>().material = off;
			en7.GetComponent<Renderer>().material = off;
		}
		// Rebind resets the key's Animator so its animation plays again from the start. Keys other
		// than 0 to 9, 11 and 12 animate nothing.
		if (numb == 0) {
			but0.GetComponent<Animator> ().Rebind();
			but0.GetComponent<Animator> ().Play ("num10");
		} else if (numb == 1) {
			but1.GetComponent<Animator> ().Rebind();
			but1.GetComponent<Animator> ().Play ("telephone_numbers");
		} else if (numb == 2) {
			but2.GetComponent<Animator> ().Rebind();
			but2.GetComponent<Animator> ().Play ("num2");
		} else if (numb == 3) {
			but3.GetComponent<Animator> ().Rebind();
			but3.GetComponent<Animator> ().Play ("num3");
		} else if (numb == 4) {
			but4.GetComponent<Animator> ().Rebind();
			but4.GetComponent<Animator> ().Play ("num4");
		} else if (numb == 5) {
			but5.GetComponent<Animator> ().Rebind();
			but5.GetComponent<Animator> ().Play ("num5");
		} else if (numb == 6) {
			but6.GetComponent<Animator> ().Rebind();
			but6.GetComponent<Animator> ().Play ("num6");
		} else if (numb == 7) {
			but7.GetComponent<Animator> ().Rebind();
			but7.GetComponent<Animator> ().Play ("num7");
		} else if (numb == 8) {
			but8.GetComponent<Animator> ().Rebind();
			but8.GetComponent<Animator> ().Play ("num8");
		} else if (numb == 9) {
			but9.GetComponent<Animator> ().Rebind();
			but9.GetComponent<Animator> ().Play ("num9");
		}else if (numb == 11) {
			but11.GetComponent<Animator> ().Rebind();
			but11.GetComponent<Animator> ().Play ("num11");
		}else if (numb == 12) {
			but12.GetComponent<Animator> ().Rebind();
			but12.GetComponent<Animator> ().Play ("num12");
		}
	}
}
