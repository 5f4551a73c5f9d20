/*
 * Builds fighters and pets as game objects from Resources prefabs. loadFighter loads the body
 * prefab chosen by UnitLib for a character type and suit. It attaches a team-specific CharNav
 * holding the fighter's stats and tags the fighter and its attack ball with the team number. It
 * also adds optional children: a hit sphere, a shadow, effects, an aura and a replacement face.
 * Scale is applied last, so every added child scales with the fighter. loadPet instantiates a pig
 * prefab and links its CharPet to an existing fighter's navigator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharMgr  {
	public CharMgr() {
	}

		public GameObject loadFighter(int team, Vector3 pos, float scale, List<eDfActionType> actionList, eCharType type, eGradeType grade, int level, eSuitLevel suitType) {
		GameObject fighter;

		CharNav cn;
		string path = "modelMass/fighter";
		path = UnitLib.getCharBodyByCharType (type, suitType);
		fighter = UnityEngine.Object.Instantiate (Resources.Load (path)) as GameObject;
		fighter.transform.localPosition = pos;

		// Team_Blue gets CharNavMy; every other team value gets CharNavEnemy.
		if (team == (int)eTeamType.Team_Blue) {
			cn = fighter.gameObject.AddComponent <CharNavMy> ();
		} else {
			cn = fighter.gameObject.AddComponent <CharNavEnemy> ();
		}
		cn.team = team;
		cn.actionList = actionList;
		cn.grade = grade;
		cn.level = level;
		cn.charType = type;

		// Find only searches direct children. The hit sphere sits at local offset (0, 1, -1) with
		// radius 0.2 and starts inactive.
		Transform attackballTransform = fighter.gameObject.transform.Find ("attackball");
		GameObject attackball = attackballTransform != null ? attackballTransform.gameObject : null;
		if (attackball != null) {
			attackball.tag = "attack" + team;
			SphereCollider col = attackball.AddComponent <SphereCollider>();
			if (col != null) {
				col.center = new Vector3 (0.0f, 1.0f, -1.0f);
				col.radius = 0.2f;
			}
			attackball.SetActive (false);
		}

		GameObject shadow = new GameObject ();
		shadow.name = "shadow";
		SpriteRenderer sr = shadow.AddComponent <SpriteRenderer> ();
		Texture2D texture = Resources.Load ("sprites/unitshadow") as Texture2D;
		// The sprite is cut from the texture's 256 by 256 pixel region with a centred pivot.
		Sprite sprite = Sprite.Create (texture, new Rect (0, 0, 256, 256), new Vector2 (0.5f, 0.5f));
		sr.sprite = sprite;
		sr.color = Color.red;
		shadow.transform.parent = fighter.transform;
		shadow.transform.localPosition = new Vector3 (0, 0.05f, 0);
		shadow.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		// A 90 degree X rotation lays the sprite flat, 0.05 above the fighter's origin.
		shadow.transform.localEulerAngles = new Vector3 (90, 0, 0);

		if (team == (int)eTeamType.Team_Blue) {
			// GetComponentInChildren also checks the fighter itself. Only the player's own
			// character type is made kinematic.
			Rigidbody rb = fighter.gameObject.GetComponentInChildren <Rigidbody> ();
			if (rb != null && type == eCharType.Type_myChar) {
				rb.isKinematic = true; 
			}
			// Burn and energy effects are attached inactive and only for the blue team.
			GameObject burn = UnityEngine.Object.Instantiate (Resources.Load ("modelMass/effect/ParticleBurn")) as GameObject;
			if (burn != null) {
				burn.name = "burn";
				burn.transform.parent = fighter.transform;
				burn.SetActive (false);
			}
			GameObject energy = UnityEngine.Object.Instantiate (Resources.Load ("modelMass/effect/ParticleEnergy")) as GameObject;
			if (energy != null) {
				energy.name = "energy";
				energy.transform.parent = fighter.transform;
				energy.SetActive (false);
			}
		}

		// Grand masters and the brother type get an aura, blue for Team_Blue and red otherwise.
		if (grade == eGradeType.Type_GrandMaster || type == eCharType.Type_myBrother) {
			GameObject aura = new GameObject ();
			aura.name = "aura";
			SpriteRenderer sraura = aura.AddComponent <SpriteRenderer> ();
			Texture2D textureaura = Resources.Load ("sprites/shieldblue") as Texture2D;
			Sprite spriteaura = Sprite.Create (textureaura, new Rect (0, 0, 512, 512), new Vector2 (0.5f, 0.5f));
			sraura.sprite = spriteaura;
			if (team == (int)eTeamType.Team_Blue) {
				sraura.color = Color.blue;
			} else {
				sraura.color = Color.red;
			}
			aura.transform.parent = fighter.transform;
			// At height 0.04 the aura lies just under the shadow at 0.05.
			aura.transform.localPosition = new Vector3 (0, 0.04f, 0);
			aura.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			aura.transform.localEulerAngles = new Vector3 (90, 0, 0);
			aura.AddComponent <Aura> ();
		}

		fighter.tag = "team" + team;

		// The face is replaced only when rotate/head/face exists and UnitLib returns a non-empty
		// path. Children "1" and "2" are destroyed first, and the new face is placed at the face's
		// local origin.
		Transform rotate = fighter.transform.Find ("rotate");
		if (rotate != null) {
			Transform head = rotate.Find ("head");
			if (head != null) {
				Transform face = head.Find ("face");
				if (face != null) {
					string facePath = UnitLib.getCharFaceByCharType (type);
					if (facePath != null && facePath.Length > 0) {
						Transform face1 = face.Find ("1");
						if (face1 != null) {
							UnityEngine.Object.Destroy (face1.gameObject);
						}
						Transform face2 = face.Find ("2");
						if (face2 != null) {
							UnityEngine.Object.Destroy (face2.gameObject);
						}
						GameObject eye = UnityEngine.Object.Instantiate (Resources.Load (facePath)) as GameObject;
						if (eye != null) {
							eye.transform.parent = face.transform;
							eye.transform.localPosition = new Vector3 (0, 0, 0);
						}
					}
				}
			}
		}

		// Overwrites the prefab's own scale with a uniform one.
		fighter.transform.localScale = new Vector3 (scale, scale, scale);
		return fighter;
	}

	public GameObject loadPet(Vector3 pos, CharNav cn, int level) {
		GameObject pet;
		CharPet cp;

		string path = "modelMass/pig";
		pet = UnityEngine.Object.Instantiate (Resources.Load (path)) as GameObject;
		// If the prefab does not load as a GameObject, null is returned. Without a navigator, the
		// pet gets no owner link and keeps its default level.
		if (pet != null) {
			pet.transform.localPosition = pos;
			cp = pet.AddComponent<CharPet> ();

			if (cp != null && cn != null) {
				cp.myFighterNav = cn;
				cp.level = level;
			}
		}


		return pet;
	}
}
