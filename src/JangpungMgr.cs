/*
 * Spawns the skill blast objects and hands each one what it needs to compute its damage.
 * createJangpung picks a prefab under Resources by blast type, places it and scales it by the
 * player's saved skill grade from DfUserData. It then fills in the spawned Jangpung's type, owning
 * character and level. The owning character comes from the MartialArtsSchoolShowdown component on
 * the same object, which Start caches, so createJangpung relies on Start having run first.
 */
using UnityEngine;

public class JangpungMgr : MonoBehaviour
{
    private MartialArtsSchoolShowdown ma;
    void Start()
    {
        ma = GetComponent<MartialArtsSchoolShowdown>();
    }

    void Update()
    {
    }

    // 장풍 생성
    public void createJangpung(eJangpungType type, Vector3 pos, float direction)
    {
        GameObject go = null;
        // Falls back to 1 only for a type that matches no branch below; each known type overwrites
        // it with its saved skill level.
        int grade = 1;

        if (type == eJangpungType.eBlast)					// 합쳐 떨어지며 발생하는 장풍
        {
            string path = "modelMass/effect/JPBlast";

            grade = DfUserData.Instance.levelSkillBlast;

            go = Instantiate(Resources.Load(path)) as GameObject;
            go.transform.position = pos;

            // The blast grows slightly with its skill level, e.g. grade 10 gives 0.8 + 10 * 0.0075
            // = 0.875.
            float scale = (0.8f + (grade * 0.0075f));
            go.transform.localScale = new Vector3(scale, scale, scale);
        }
        else if (type == eJangpungType.eHadoken)			// 박스를 던지며 발생하는 장풍
        {
            string path = "modelMass/effect/JPHadoken";
            
            grade = DfUserData.Instance.levelSkillHadoken;

            go = Instantiate(Resources.Load(path)) as GameObject;
            pos.y = 1f;
            go.transform.position = pos;

            // The thrown blast starts at twice the size and grows faster, e.g. grade 10 gives 2 +
            // 10 * 0.02 = 2.2.
            float scale = (2f + (grade * 0.02f));
            go.transform.localScale = new Vector3(scale, scale, scale);
            // GetComponentsInChildren also returns the root's own Transform, so the loop sets the
            // root and every child to the same local scale.
            Transform[] trans = go.GetComponentsInChildren<Transform>( );
            if (trans != null && trans.Length > 0) 
            {
                foreach (Transform tran in trans) 
                {
                    tran.localScale = new Vector3(scale, scale, scale);
                }
            }

            Vector3 euler = go.transform.localEulerAngles;
            // Sets only the yaw, so Jangpung.Update, which moves this type along
            // transform.forward, sends it in the given horizontal direction.
            euler.y = direction;
            go.transform.localEulerAngles = euler;
        }
        else if (type == eJangpungType.eAtata)				// 주먹을 치며 발생하는 장풍
        {
            string path = "modelMass/effect/JPAtata";
            
            grade = DfUserData.Instance.levelSkillAtata;

            go = Instantiate(Resources.Load(path)) as GameObject;
            go.transform.position = pos;
        }
        else if (type == eJangpungType.eBrother)			// 형들을 소환하는 장풍
        {
            // No prefab is spawned for this type, so go stays null and only the grade is read.
            grade = DfUserData.Instance.levelSkillBrother;
        }

        // 합쳐 떨어지며 발생하는 장풍, 박스를 던지며 발생하는 장풍, 주먹을 치며 발생하는 장풍
        if (go != null)
        {
            Jangpung jp = go.GetComponent<Jangpung>();
            if (jp != null)
            {
                jp.type = type;

                // Without the cached component the spawned blast keeps its prefab's mainChar and
                // janpungLevel, so getDamage uses a damage rate of 1.
                if (ma != null)
                {
                    jp.mainChar = ma.getMainChar();
                    jp.janpungLevel = grade;
                }
            }
        }
    }
}
