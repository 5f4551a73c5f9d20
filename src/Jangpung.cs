using UnityEngine;

/// <summary>
/// One special-move blast: sets its own lifetime, moves per type, and reports knockback kind and
/// damage.
/// </summary>
public class Jangpung : MonoBehaviour
{
    public eJangpungType type;			    // 장풍 타입
    public CharNav mainChar;			    // 소유한 캐릭터 (체력, 공격력 등을 알기 위해)

    /// <summary>
    /// Shared by every blast and never reset here, so it keeps counting for as long as the process
    /// runs.
    /// </summary>
    private static int id = 0;			    // 싸움 시작 부터 터진 장풍 수
    private int myId = 0;                   // 이 장풍이 터질 때의 번호
    public int janpungLevel = 1;            // 장풍 레벨

    private AudioSource aud;

    void Start( )
    {
        if (type == eJangpungType.eBlast)					// 합쳐 떨어지며 발생하는 장풍
        {
            Destroy(gameObject, 0.2f);
        }
        else if (type == eJangpungType.eHadoken)			// 박스를 던지며 발생하는 장풍
        {
            float gap = 1f;

            // Hadoken lives longer with skill level: level 50 gives 1 + 50 × 0.01 = 1.5 seconds.
            int grade = DfUserData.Instance.levelSkillHadoken;

                gap += (grade * 0.01f);

            Destroy(gameObject, gap);
        }
        else if( type == eJangpungType.eAtata)				// 주먹을 치며 발생하는 장풍
        {
            Destroy(gameObject, 0.08f);	
        }
        else if (type == eJangpungType.eBrother)			// 형들을 소환하는 장풍
        {
            Destroy(gameObject, 1f);
        }
        else 
        {
            Destroy(gameObject, 1f);
        }
        // The count goes up when a blast starts, not when it hits; each blast keeps its own number
        // for getAttackId.
        id++;
        myId = id;
    }
    
    void Update( )
    {
        if (type == eJangpungType.eHadoken)					// 박스를 던지며 발생하는 장풍
        {
            // Travels 10 units per second along its facing, which createJangpung sets from the
            // direction.
            transform.position += transform.forward * (Time.deltaTime * 10f);
        }
        else if( type == eJangpungType.eBlast )				// 합쳐 떨어지며 발생하는 장풍
        {
            transform.position += transform.up * (Time.deltaTime * 10f);
        }
    }

    
    // 넉백, 뜨기, 잡기, 세우기 타입여부
    public eDamageType getDamageType( )
    {
        if (type == eJangpungType.eHadoken)                 // 박스를 던지며 발생하는 장풍
        {
            return eDamageType.Type_Nuckback;
        }
        else if (type == eJangpungType.eBlast)              // 합쳐 떨어지며 발생하는 장풍
        {
            return eDamageType.Type_Jump;
        }
        else if (type == eJangpungType.eAtata)              // 주먹을 치며 발생하는 장풍
        {
            return eDamageType.Type_Drag;
        }
        else if (type == eJangpungType.eBrother)            // 형들을 소환하는 장풍
        {
            return eDamageType.Type_Stand;
        }
        // Unlisted types fall back to knockback.
        return eDamageType.Type_Nuckback;
    }
    
    // 합쳐 떨어지며 발생하는 장풍 등등의 타입
    public eJangpungType getJangpungType( )
    {
        return type;
    }
    
    // 공격력
    public float getDamage( )
    {
        float damageRate = 1f;
        // With no owner the damage rate is 1, so damage is just the level-based base.
        if (mainChar != null) 
        {
            damageRate = mainChar.getDamageRate( );
        }

        float damage = UnitLib.getJanpungDamage( type, janpungLevel );
        float value  = damage * damageRate;

        return value;
    }
    
    // 현재 시작 이후 터진 장풍 수
    public int getAttackId( )
    {
        return UnitLib.DEF_ATTACKID_HADOKEN + myId;
    }

    public int getJanpungLevel( )
    {
        return janpungLevel;
    }
}
