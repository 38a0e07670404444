/*
 * Drives a 2D platformer player from on-screen button events. The pointer handlers set pressed
 * flags and start a jump or climb at once, and FixedUpdate turns those flags into impulses and
 * clamps the velocity. The collision and trigger callbacks decide when the player is landed, on a
 * ladder, on a vehicle, dead or at the finish, and every path reads and writes these shared flags.
 * changeState switches between animator states and fixed sprites. Death and winning both dim the
 * control canvas, then use a delayed Invoke to reload the scene or show the win panel, with
 * progress kept in RunTimeData and GameData.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	//player state
	int currentAnimationState = STATE_IDLE;
	const int STATE_RUN = 0;
	const int STATE_LADDER = 1;
	const int STATE_IDLE = 2;
	const int STATE_JUMP = 3;
	const int STATE_FALL = 4;
	const int STATE_DEAD = 5;

	public Canvas canvasController;
	public Canvas canvasWinUI;

	int totalCoinInGame = 0;

	//player direction
 	int currentDirection = DIRECTION_RIGHT;
	const int DIRECTION_LEFT = 0;
	const int DIRECTION_RIGHT = 1;

	public CameraController cameraController;	

	private AudioSource audioSourceJump;
	private AudioSource audioSource_;

	Animator animator;

	public Sprite spriteIdle, spriteJump, spriteFall, spriteDead;

	SpriteRenderer spritePlayer;
	Rigidbody2D rigidbody2DBody;
	Rigidbody2D rigidbody2DVehicle;
	BoxCollider2D slideCollider;

	PhysicsMaterial2D materialFriction, materialNoFriction;

	/// <summary>
	/// isExecuteOnStay keeps OnCollisionStay2D re-checking platform and crate contacts until a top
	/// contact lands the player. isPlatformBottom is set by a hit from under a platform and stops
	/// that platform check until OnCollisionExit2D.
	/// </summary>
	bool isRunning, isPlatformBottom, isExecuteOnStay;
	bool isButtonLeftPressed, isButtonRightPressed;
	bool isButtonUpPressed, isButtonDownPressed;
	bool isOnLadder, isLadderTouched;
	bool isOnVehicle;
	bool isAlive;

	public Transform coinParent;
	public float playerSpeed, jumpPower;

	float temp_speed, vehicleXSpeed;

	/// <summary>
	/// True while standing on a ground tile, ball, crate top, platform top or vehicle. It gates
	/// jumping and the per-step jump/fall sprite choice.
	/// </summary>
	public bool isLanded = true;

	/// <summary>
	/// Index 0 must be the jump sound and index 1 the shared clip source. When resuming after
	/// death, the first starFound children of coinParent listed in RunTimeData.starFoundIndex are
	/// destroyed. Unity defers Destroy to the end of the frame, so child indices do not shift
	/// during the loop. On a fresh start, RunTimeData is set up with the coin count instead.
	/// </summary>
	void Awake() {
		AudioSource[] audioSources = gameObject.GetComponents<AudioSource>();
		this.audioSourceJump = audioSources[0];
		this.audioSource_ = audioSources[1];

		if (RunTimeData.isResumeGame) {
			if (RunTimeData.starFound != 0) {
				for (int i = 0; i < RunTimeData.starFound; i ++) {
					Destroy(coinParent.GetChild(RunTimeData.starFoundIndex[i]).gameObject);
				}
			}
		}
		else {
			if (GameData.IsPlaySoundEffect()) {
				audioSource_.Play();
			}
			
			RunTimeData.SetUp(this.coinParent.childCount);
		}
	}

	// Use this for initialization
	void Start () {
		isAlive = true;
		rigidbody2DBody = gameObject.GetComponent<Rigidbody2D>();

		if (GameData.IsPlaySoundEffect()) {
			GameData.PlayWorld1Music();
		}
		
		animator = gameObject.GetComponent<Animator>();
		// The animator starts off so the sprite set by changeState shows. Only the run and ladder
		// states turn it on.
		animator.enabled = false;
		spritePlayer = GetComponent<SpriteRenderer>();
	}

	//fixedupdate for smooth physics and constant frame rate
	void FixedUpdate() {
		if (isAlive) {
			if (isButtonRightPressed) {
				// A fixed 0.5 impulse is added each physics step while a direction is held. The
				// clamp further down caps the result at playerSpeed, so holding the button only
				// accelerates up to that cap.
				rigidbody2DBody.AddForce(new Vector2(0.5f, 0f), ForceMode2D.Impulse);
			} 
			if (isButtonLeftPressed) {
				rigidbody2DBody.AddForce(new Vector2(-0.5f, 0f), ForceMode2D.Impulse);
			}

			if (isOnLadder) {
				if (isButtonUpPressed) {
					// Scaled by fixedDeltaTime, so at a 0.02 s step each push is 0.2. Gravity is
					// off on the ladder, so these pushes add up until the clamp below stops them.
					rigidbody2DBody.AddForce(new Vector2(0, 10f)*Time.fixedDeltaTime, ForceMode2D.Impulse);
				}
				if (isButtonDownPressed) {
					rigidbody2DBody.AddForce(new Vector2(0, -10f)*Time.fixedDeltaTime, ForceMode2D.Impulse);
				}
				//below is a brake
				if (!isButtonDownPressed && !isButtonUpPressed) {
					// With neither button held, vertical speed is zeroed so the player hangs at
					// its current height on the ladder.
					rigidbody2DBody.velocity = new Vector2(rigidbody2DBody.velocity.x, 0f);
				}

				// Keeps the sign but caps the magnitude: with playerSpeed 5, a vertical velocity
				// of -7 becomes -5.
				if (rigidbody2DBody.velocity.y > playerSpeed || rigidbody2DBody.velocity.y < -playerSpeed) {
					rigidbody2DBody.velocity = new Vector2(rigidbody2DBody.velocity.x, Mathf.Sign(rigidbody2DBody.velocity.y)*playerSpeed);
				} 
			}

			// While airborne, the sprite follows the vertical direction every step. A vertical
			// speed of exactly zero counts as jump.
			if (!isLanded) {
				if (rigidbody2DBody.velocity.y >= 0f) {
					changeState(STATE_JUMP);
				}
				else if (rigidbody2DBody.velocity.y < 0f) {
					changeState(STATE_FALL);
				}
				 
			}

			if (isOnVehicle) {
				// On a vehicle, the cap is widened by the vehicle's own horizontal speed. With
				// playerSpeed 5 and the vehicle at -3, the cap is 8 in either direction.
				// rigidbody2DVehicle is set together with isOnVehicle in OnCollisionEnter2D.
				if (Mathf.Abs(rigidbody2DBody.velocity.x) > playerSpeed + Mathf.Abs(rigidbody2DVehicle.velocity.x)) {
					rigidbody2DBody.velocity = new Vector2(Mathf.Sign(rigidbody2DBody.velocity.x) * (playerSpeed + Mathf.Abs(rigidbody2DVehicle.velocity.x)), rigidbody2DBody.velocity.y);
				}
			} else {
				if (Mathf.Abs(rigidbody2DBody.velocity.x) > playerSpeed) {
					rigidbody2DBody.velocity = new Vector2(Mathf.Sign(rigidbody2DBody.velocity.x)*playerSpeed, rigidbody2DBody.velocity.y);
				}
			}

			temp_speed = rigidbody2DBody.velocity.x;
		}
	}

	// Update is called once per frame
	void Update () {
 
	}

	/// <summary>
	/// Dispatches on the tag of the other object. Ground tiles and balls always land the player.
	/// Crates and platforms land it only on a top contact, hazards kill it, springs clear landed,
	/// and vehicles land it and carry it.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag.Equals("tile_top") || coll.gameObject.tag.Equals("ball")) {
			if (isRunning) 
				changeState(STATE_RUN);
			else
				changeState(STATE_IDLE);

			// Landing with a direction held snaps horizontal speed to 5, so running resumes at
			// once instead of ramping up again.
			if(!isLanded) {
				if (isButtonRightPressed) {
					rigidbody2DBody.velocity = new Vector2(5f, rigidbody2DBody.velocity.y);
				}
				else if (isButtonLeftPressed) {
					rigidbody2DBody.velocity = new Vector2(-5f, rigidbody2DBody.velocity.y);
				}
			}
			isLanded = true;
			isExecuteOnStay = true;
			// Touching ground ends any vehicle ride, so FixedUpdate goes back to the plain speed
			// cap.
			isOnVehicle = false;
			rigidbody2DVehicle = null;

		} else if (coll.gameObject.tag.Equals("crate_1")) {
			if (!isRunning) 
				changeState(STATE_IDLE);

			// A contact counts as on top when its x is strictly inside center ± 49% of the width
			// and its y is above the center. For a crate 2 wide centred at x 10, x must lie
			// between 9.02 and 10.98.
			float xCrateSize = coll.collider.bounds.size.x * 0.49f;
			float yCrateSize = coll.collider.bounds.size.y * 0.49f;

			Collider2D crate = coll.collider;
			Vector3 contactPoint = coll.contacts[0].point;
			Vector3 center = crate.bounds.center;

			bool isOnTopX = contactPoint.x < (center.x + xCrateSize) && contactPoint.x > (center.x - xCrateSize); 
			//no one extend over the other
			if (isOnTopX && contactPoint.y > center.y) { 
				Debug.Log("crate top");
				if(!isLanded) {
					if (isButtonRightPressed) {
						rigidbody2DBody.velocity = new Vector2(5f, rigidbody2DBody.velocity.y);
					}
					else if (isButtonLeftPressed) {
						rigidbody2DBody.velocity = new Vector2(-5f, rigidbody2DBody.velocity.y);
					}
				}
				isLanded = true;
			} 
			// A side or bottom hit while airborne turns on the stay check, in case the player
			// slides onto the top later.
			if (!isLanded) {
				isExecuteOnStay = true;
			} 
		} else if (coll.gameObject.tag.Equals("spring_thrower")) {
			// The spring's own script adds the upward force, so here the player is only marked
			// airborne.
			isLanded = false;
		}
		else if (coll.gameObject.tag.Equals("blade") 
			|| coll.gameObject.tag.Equals("spikes") 
			|| coll.gameObject.tag.Equals("fork")
			|| coll.gameObject.tag.Equals("enemy")
			|| coll.gameObject.tag.Equals("spike_respawner")) {
			// Any hazard contact clears the no-fatality flag, even after death.
			RunTimeData.isNoFatality = false;
			if (isAlive) {
				isButtonLeftPressed = isButtonRightPressed = false;
				rigidbody2DBody.velocity = new Vector2(0f, rigidbody2DBody.velocity.y);
				// The state is switched here before PlayerDead, so its own changeState(STATE_DEAD)
				// returns early.
				changeState(STATE_DEAD);
				isAlive = false;
				PlayerDead();

				//don't play clip together. it would be to loud. e.g: spike and negative beep
				if (GameData.IsPlaySoundEffect()) {
					if (coll.gameObject.tag.Equals("spikes") || coll.gameObject.tag.Equals("spike_respawner")) {
						audioSource_.clip = GameData.spikeKillClip;
					} else 
						audioSource_.clip = GameData.negativeBeepClip;
					
					audioSource_.Play();
				}
				
			}
		} else if (coll.gameObject.tag.Equals("platform")) {
			float xPlatformSize = coll.collider.bounds.size.x * 0.49f;
			float yPlatformSize = coll.collider.bounds.size.y * 0.49f;

			Collider2D platform = coll.collider;
			Vector3 contactPoint = coll.contacts[0].point;
			Vector3 center = platform.bounds.center;

			bool isOnTopX = contactPoint.x < (center.x + xPlatformSize) && contactPoint.x > (center.x - xPlatformSize); 

			if (isOnTopX) {
				if (contactPoint.y > center.y) {
					if (!isLanded) {
						if (isButtonRightPressed) {
							rigidbody2DBody.velocity = new Vector2(5f, rigidbody2DBody.velocity.y);
						}
						else if (isButtonLeftPressed) {
							rigidbody2DBody.velocity = new Vector2(-5f, rigidbody2DBody.velocity.y);
						}
					}
					isLanded = true;
				} else {
					// The contact was under the platform, so the stay check below skips this
					// platform until the player leaves it.
					isPlatformBottom = true;
				}
			}

			if (!isLanded) {
				isExecuteOnStay = true;
			}		
		} else if (coll.gameObject.tag.Equals("vehicle")) {
			// The vehicle's body is stored so FixedUpdate can add the vehicle's speed to the
			// player's speed cap.
			rigidbody2DVehicle = coll.gameObject.GetComponent<Rigidbody2D>();

			isLanded = true;
			isOnVehicle = true;
		}
	}

	/// <summary>
	/// Runs only while isExecuteOnStay is set and clears it on the first top contact. The crate
	/// check uses a 0.495 margin, slightly wider than the 0.49 used on enter.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll) {
		if (isExecuteOnStay) {
			if (!isPlatformBottom && coll.gameObject.tag.Equals("platform")) {
				float xPlatformSize = coll.collider.bounds.size.x * 0.49f;
				float yPlatformSize = coll.collider.bounds.size.y * 0.49f;

				Collider2D platform = coll.collider;
				Vector3 contactPoint = coll.contacts[0].point;
				Vector3 center = platform.bounds.center;

				bool isOnTopX = contactPoint.x < (center.x + xPlatformSize) && contactPoint.x > (center.x - xPlatformSize); 
				//no one extend over the other
				if (isOnTopX && contactPoint.y > center.y) { 
					isLanded = true;
					isExecuteOnStay = false;
				} 
			} else if (coll.gameObject.tag.Equals("crate_1")) {
				float xCrateSize = coll.collider.bounds.size.x * 0.495f;
				float yCrateSize = coll.collider.bounds.size.y * 0.495f;

				Collider2D crate = coll.collider;
				Vector3 contactPoint = coll.contacts[0].point;
				Vector3 center = crate.bounds.center;

				bool isOnTopX = contactPoint.x < (center.x + xCrateSize) && contactPoint.x > (center.x - xCrateSize); 

				if (isOnTopX && contactPoint.y > center.y) {
					isLanded = true;
					isExecuteOnStay = false;
				}
			}
		}
	}

	void OnCollisionExit2D(Collision2D coll) {
		if (coll.gameObject.tag.Equals("platform")) {
			isPlatformBottom = false;
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag.Equals("ladder")) { 
			isLadderTouched = true;
			// Touching a ladder in mid-air grabs it at once with gravity off. From the ground, the
			// player must press up in upTouchDown to start climbing.
			if (!isLanded) {
				isOnLadder = true;
				changeState(STATE_LADDER);

				rigidbody2DBody.gravityScale = 0f;
			}
		}

		if (coll.gameObject.name.Equals("FinishSign")) {
			isButtonLeftPressed = isButtonRightPressed = false;
			rigidbody2DBody.velocity = new Vector2(0f, 0f);
			// Removing the sign's box collider stops this trigger from calling PlayerWin a second
			// time.
			Destroy(coll.gameObject.GetComponent<BoxCollider2D>());
			PlayerWin();

			if (GameData.IsPlaySoundEffect()) {
				audioSource_.clip = GameData.questCompleteClip;
				audioSource_.Play();
			}
		} else if (coll.gameObject.name.Equals("CameraLockedArea1")) {
			// Each named area passes its own lock index, 0 or 1, and leaving either area unlocks
			// the camera.
			cameraController.LockCamera(0);
		} else if (coll.gameObject.name.Equals("CameraLockedArea2")) {
			cameraController.LockCamera(1);
		}
	}

	void OnTriggerExit2D(Collider2D coll) {
		if (coll.gameObject.tag.Equals("ladder")) {
			isLadderTouched = false;
			if (isOnLadder) {
				isOnLadder = false;
				// Leaving the ladder restores gravityScale to a fixed 2, whatever it was before
				// the climb.
				rigidbody2DBody.gravityScale = 2f;
				changeState(STATE_IDLE);
			}

		} else if (coll.gameObject.name.Equals("CameraLockedArea1") || coll.gameObject.name.Equals("CameraLockedArea2")) {
			cameraController.UnlockedCamera();
		}
	}

	/// <summary>
	/// Run and ladder play animator clips chosen by the "state" integer. Idle and dead turn the
	/// animator off and set a sprite. Jump and fall only swap the sprite and leave the animator's
	/// enabled flag unchanged.
	/// </summary>
	void changeState(int state) {
		if (currentAnimationState == state) {
			return;
		} 

		switch (state) {
			case STATE_RUN:
				animator.SetInteger("state", STATE_RUN);
				animator.enabled = true;
				break;
			case STATE_LADDER:
				animator.SetInteger("state", STATE_LADDER);
				animator.enabled = true;
				break;
			case STATE_IDLE:
				animator.enabled = false;
				spritePlayer.sprite = spriteIdle;
				break;
			case STATE_JUMP:
				spritePlayer.sprite = spriteJump;
				break;
			case STATE_FALL:
				spritePlayer.sprite = spriteFall;
				break;		
			case STATE_DEAD: 
				animator.enabled = false;
				spritePlayer.sprite = spriteDead;
				break;		
		}

		currentAnimationState = state;
	}

	/// <summary>
	/// Clears all input flags and pins the camera where the player died. Removing the circle and
	/// box colliders stops them from landing the body or raising more collision callbacks after the
	/// 500 upward push. The control canvas is dimmed and made unclickable, and the scene reloads
	/// after 2 seconds.
	/// </summary>
	public void PlayerDead() {
		RunTimeData.isNoFatality = false;
		isAlive = false;
		isButtonRightPressed = isButtonLeftPressed = isButtonUpPressed = isButtonDownPressed = false;
		cameraController.ForcedLock(transform.position.x, transform.position.y); 

		Destroy(gameObject.GetComponent<CircleCollider2D>());
		Destroy(gameObject.GetComponent<BoxCollider2D>());
		
		if (transform.childCount != 0) {
			Destroy(transform.GetChild(0).gameObject);
		}

		changeState(STATE_DEAD);
		rigidbody2DBody.AddForce(new Vector2(0f, 500f));
		canvasController.GetComponent<GraphicRaycaster>().enabled = false;
		canvasController.GetComponent<CanvasGroup>().alpha = 0.1f;
		Invoke("RestartFromcheckPoint", 2f);
	} 

	void RemoveRigidbodyCollider() {
		
	}

	/// <summary>
	/// Setting isResumeGame makes Awake in the reloaded scene remove the coins recorded so far.
	/// targetScene records which scene the "loading" scene is to return to.
	/// </summary>
	void RestartFromcheckPoint() {
		RunTimeData.isResumeGame = true;
		RunTimeData.targetScene = Application.loadedLevelName;
		Application.LoadLevel("loading");
		GameData.ShowInterstitialAd();
	}

	/// <summary>
	/// Builds this run's score and merges it with any saved score for the level. It stores the
	/// result under "level_" plus the level number (level 3 gives "level_3") and writes the file to
	/// persistentDataPath. The next level unlocks only when this is the highest one unlocked: with
	/// 3 unlocked, finishing level 3 sets 4, while replaying level 2 changes nothing.
	/// </summary>
	void PlayerWin() {
		
		isButtonLeftPressed = isButtonRightPressed = false;
		rigidbody2DBody.velocity = new Vector2(0f, rigidbody2DBody.velocity.y);
		changeState(STATE_IDLE);
		canvasController.GetComponent<GraphicRaycaster>().enabled = false;
		canvasController.GetComponent<CanvasGroup>().alpha = 0.05f;

		if (RunTimeData.starFoundIndex.Length == RunTimeData.starFound) {
			RunTimeData.isAllCoinCollected = true;
		}

		ScoreData scoreData = new ScoreData(RunTimeData.isNoFatality, RunTimeData.isAllCoinCollected, true);

		ScoreData savedScoreData = GameData.GetScoreData(RunTimeData.currentLevel);
		if (savedScoreData != null) {
			scoreData.Merge(savedScoreData);
		} 
		
		GameData.savedDataWorld1["level_" + RunTimeData.currentLevel] = scoreData;

		if (RunTimeData.currentLevel == GameData.GetUnlockedLevel()) {
			GameData.SetUnlockedLevel(GameData.GetUnlockedLevel() + 1);
		}

		GameData.savedDataWorld1.Save(Application.persistentDataPath + "/world_one.uml");

		Invoke("ShowWinMenu", 1f);
	}

	/// <summary>
	/// Reads the merged score back from GameData. It turns panel children 1, 2 and 3 fully opaque
	/// for completion, all coins and no fatality, then shows the panel and enables its input.
	/// </summary>
	void ShowWinMenu() {
		GameObject WinPanel = canvasWinUI.gameObject;

		ScoreData scoreData = GameData.GetScoreData(RunTimeData.currentLevel);

		if (scoreData.isGameComplete) {
			WinPanel.transform.GetChild(1).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		}

		if (scoreData.isCollectAllCoin)	{
			WinPanel.transform.GetChild(2).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
		}

		if (scoreData.isNoFatality)	{
			WinPanel.transform.GetChild(3).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);	
		}

		canvasWinUI.enabled = true;
		WinPanel.GetComponent<GraphicRaycaster>().enabled = true;
	} 

	public void upPressed() {
		
	}

	/// <summary>
	/// A jump needs the player landed and away from any ladder. Clearing isExecuteOnStay stops a
	/// lingering top contact in OnCollisionStay2D from setting isLanded back right after takeoff.
	/// When touching a ladder, up grabs it with gravity off and starts the climb animation.
	/// </summary>
	public void upTouchDown() {
		isButtonUpPressed = true;
		if(isLanded && !isLadderTouched) {
			isLanded = false;

			changeState(STATE_JUMP);
			isExecuteOnStay = false;
			rigidbody2DBody.AddForce(new Vector2(0f, jumpPower));
		
			if (GameData.IsPlaySoundEffect()) {
				audioSourceJump.Play();
			}
		} else if (isLadderTouched) {
			if (!isOnLadder) {
				isOnLadder = true;
				changeState(STATE_LADDER);
				rigidbody2DBody.gravityScale = 0f;
			}
			animator.enabled = true;
		}
	}

	/// <summary>
	/// Releasing up on a ladder stops vertical motion and freezes the climb animation.
	/// </summary>
	public void upTouchUp() {
		isButtonUpPressed = false;
		if (isOnLadder) {
			rigidbody2DBody.velocity = new Vector2(rigidbody2DBody.velocity.x, 0f);
			animator.enabled = false;
		}
	}

	public void DownClick() {
		
	}

	/// <summary>
	/// In mid-air and off a ladder, down pushes with -jumpPower for a fast drop. On a ladder, it
	/// only restarts the climb animation.
	/// </summary>
	public void DownPointerDown() {
		isButtonDownPressed = true;
		if (!isLanded && !isOnLadder) {
			rigidbody2DBody.AddForce(new Vector2(0f, -jumpPower)); 
		
			if (GameData.IsPlaySoundEffect()) {
				audioSourceJump.Play();
			}
		} else if (isOnLadder) {
			animator.enabled = true;
		}
	}

	public void DownPointerUp() {
		isButtonDownPressed = false;
		if (isOnLadder) {
			rigidbody2DBody.velocity = new Vector2(rigidbody2DBody.velocity.x, 0f);
			animator.enabled = false;
		}
	}

	public void leftPressed() {
		
	}

	public void leftPointerDown() {
		cameraController.isLeftDirection = true;
		isButtonLeftPressed = true;
		isRunning = true;
		// Facing is shown by rotating the transform, and the camera is told the new direction. The
		// run state is set only when landed and not climbing.
		transform.rotation = new Quaternion(0f, 180f, 0f , transform.rotation.w);
		if (!isOnLadder && isLanded) {
			changeState(STATE_RUN);
		}
	}

	public void leftPointerUp() {
		isButtonLeftPressed = false;
		isRunning = false;
		// On a vehicle, the horizontal velocity is kept so the player is not stopped relative to
		// the ride. The sprite then becomes idle if landed, or jump/fall by vertical direction.
		if (!isOnVehicle) {
			rigidbody2DBody.velocity = new Vector2(0f, rigidbody2DBody.velocity.y);
		}

		if (isLanded) {
			changeState(STATE_IDLE);
		}
		else if (rigidbody2DBody.velocity.y >= 0f) {
			changeState(STATE_JUMP);
		}
		else if (rigidbody2DBody.velocity.y < 0f) {
			changeState(STATE_FALL);
		}
	}

	public void rightPressed() {
		
	}

	public void rightPointerDown() {
		isButtonRightPressed = true;
		cameraController.isLeftDirection = false;
		isRunning = true;
		transform.rotation = new Quaternion(0f, 0f, 0f , transform.rotation.w);
		if (!isOnLadder && isLanded) {
			changeState(STATE_RUN);
		}
	}

	/// <summary>
	/// Same steps as leftPointerUp, for the right button.
	/// </summary>
	public void rightPointerUp() {
		isButtonRightPressed = false;
		isRunning = false;
		
		if (!isOnVehicle) {
			rigidbody2DBody.velocity = new Vector2(0f, rigidbody2DBody.velocity.y);
		}
		
		if (isLanded) {
			changeState(STATE_IDLE);
		}
		else if (rigidbody2DBody.velocity.y >= 0f) {
			changeState(STATE_JUMP);
		}
		else if (rigidbody2DBody.velocity.y < 0f) {
			changeState(STATE_FALL);
		}
	}
 
}
