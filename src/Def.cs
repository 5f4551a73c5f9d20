using UnityEngine;

/// <summary>
/// script describing about Data Define for defining game rule
/// </summary>


public enum eJangpungType
{
    eBlast = 0,
    eHadoken,
    eAtata,
    eBrother,
};

public enum eTeamType
{
    Team_Blue = 0,	// 영웅 팀 (CharNav.team 0), 몹 팀은 1
};

public enum eGradeType
{
    /// <summary>
    /// Grades start at 1, so casting 0 to this enum gives no named value.
    /// </summary>
    Type_Student = 1,
    Type_Master,
    Type_GrandMaster,
};

public enum eCharType
{
	Type_myChar = 0,
    Type_myGrandPa,
    Type_myBrother,
	Type_enemyHeihachi,
	Type_enemyHelmet,
	Type_enemyPaul,
	Type_enemyRyu,
	Type_enemyPony,
	Type_enemyBronze,
	Type_enemyHorn,
	Type_enemyFatboy,
	Type_enemyRobot,
	Type_enemyKing,
	Type_enemyAze,
	Type_enemyCandy,
	Type_enemyFedora,
	Type_enemyGreen,
	Type_enemyKoo,
	Type_enemyMask1,
	Type_enemyMilk,
	Type_enemyMuse,
	Type_enemySkul,
	Type_enemyVox,
	Type_enemyElf,
	Type_enemyBoseKim,
	/// <summary>
	/// Type_max counts the real characters; Type_null sits after it so loops up to Type_max skip
	/// it.
	/// </summary>
	Type_max,
	Type_null,
};

public enum eDfActionType
{
	Type_Run = 0,		//달리기
	Type_Idle,			//대기모드(Static Mode)

	Type_AttackZapzap,		//짭짭
	Type_AttackStraight,		//직선	
	Type_AttackBungkwon,	//붕권
	Type_AttackUpperCut,		//어퍼컷
	Type_AttackDragonKick,	//용십각
	Type_AttackFastKick,		//가라테킥

	Type_BackStep,		//백스탭
	Type_Blocking,		//Blocking Mode

	Type_RobotSpin,					//로봇 회전 펀치
	Type_Pungsin,					//고성능 로봇의 근접 공격
	Type_Bungbung,					//고성능 로봇의 타격 롤링 공격
	Type_Palguk,					//고성능 로봇의 괴력의 타격
	Type_Heading,					//고성능 로봇의 헤딩 공격
	Type_Bomb,						//고성능 로봇의 자폭
	Type_Spin3Kick,					//고성능 로봇의 3회 킥 공격


	Type_Gongpatan,					//공격적 카운터 어택
	Type_Jilpunggak,				//방어적 카운터 어택 (착지공격)
	Type_Noesin,					//고성능 로봇의 회피 회전발차기


	Type_MachinKick,				//그랜드 파
	Type_Narac,						//그랜드 파
	Type_Rising,					//그랜드 파
	Type_AirWalk,					//그랜드 파
	Type_Laugh,						//그랜드 파

	/// <summary>
	/// Hit0 to Hit3 follow the health bar height from last hit up to max, so their order matters.
	/// </summary>
	Type_Hit0,		//체력 게이지 bar의 마지막 타
	Type_Hit1,		//체력 게이지 bar가 2단계 높이일때 타격으로 주어지는 피해액 단계
	Type_Hit2,		//체력 게이지 bar가 3단계 높이일때 타격으로 주어지는 피해액 단계
	Type_Hit3,		//체력 게이지 bar가 Max 높이일때 타격으로 주어지는 피해액 단계
	Type_Die,
	Type_MA1Kick1,
	Type_MA1Kick2,
	Type_MA1Kick3,
	Type_MA1Kick4,
	Type_MA1Kick5,
	Type_MA1Kick6,
	Type_MA1Kick7,
	Type_MA1Kick8,
	Type_MA1Kick9,
	Type_MA1Punch1,
	Type_MA1Punch2,
	Type_MA1Punch3,
	Type_MA1Punch4,
	Type_MA1Dash,
	Type_MA1Blast,
	Type_MA1Hadoken,
	Type_MA1Atata,
	Type_MA1Brother,

	Type_Null,
};

public enum eItemType
{
    eLife,
    eMana,
    eCoin,
    eTrophy
};

public enum effectType
{
	eHit1,
	eHit2,
	eHitBlock,

	eTextPoint,

	eFlare,

	eItemGetCoin,
	eItemGetLife,
	eItemGetTrophy,
}

public enum eSuitLevel
{
	Type_Basic = 0,	//Basic
	/// <summary>
	/// Each step after Type_Basic covers 20 floors, for example Type_35 is step 7, 20 * 7 = 140
	/// floors.
	/// </summary>
	Type_0,			//0 means 20 * 0 = 0 x-Floor

	
	Type_5,      	//20 * 1 = 20 x-Floor
	Type_10,
	Type_15,
	Type_20,
	Type_25,
	Type_30,		//20 * 6 = 120 x-Floor

	
	Type_35,    	//20 * 7 = 140 x-Floor
	Type_40,
	Type_45,
	Type_50,
	Type_55,
	Type_60,

	
	Type_65,    	//20 * 13 = 260 x-Floor
	Type_70,
	Type_75,
	Type_80,
	Type_85,
	Type_90,
	Type_95,
	Type_100,

	/// <summary>
	/// Type_max ends the range and is not a suit level itself.
	/// </summary>
	Type_max,
}

public enum eMovieStatus
{
	scene1		= 0,
	scene2,
	scene3,
	scene4,
	scene5,
	scene6,
	scene7,
	scene8,
	scene9,
	scene10,
	scene11,
	scene12,
	scene13,
	scene14,
	scene15,
	scene16
}

public enum eEntranceState
{
	scene1		= 0,
	scene2,
	scene3,
	scene4,
	scene5,
	scene6,
	scene7,
	scene8,
	scene9,
	scene10,
	scene11,
	scene12,
	scene13,
	scene14,
	scene15,
	scene16
}

/// ///////////////////////////////////////////////////////////
/// Define of Character
/// ///////////////////////////////////////////////////////////


public struct stEffect
{
	public effectType type;
    public GameObject obj;
    public TextMesh txt;
};



public enum eDamageType
{
	Type_None = 0,	// 피해 없음
	Type_Stand,		// 가볍게 비틀거림
	Type_Basic,		// 기본 타격 넉백
	Type_Nuckback,	// 버티던지 말던지 밀려남
	Type_Drag,		// 발에서 도망감
	Type_Jump,		// 힘에밀려 일단 저만치 비행
	Type_Null,		// 검정
};
