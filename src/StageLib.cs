/*
 * Turns a stage level into spawn parameters using fixed tables, linear ramps and
 * UnityEngine.Random rolls: enemy limits and counts, enemy type, character level and grade, boss
 * spawns, item drops and obstacle layouts. The only state is the public static cacheCurrentFloor
 * plus the public static DEF_ values, so changing one of those values shifts every method that
 * reads it. Type and boss choices fold levels above DEF_FLOOR_END back into 1..200 before the
 * lookup. getEnemyCharBossByStageLevel builds on getEnemyCharLevelByStageLevel and
 * getEnemyBossTypeByStageLevel. createItem hands each drop to itemMgr.createItem, while getEnvList
 * only returns structStageEnv entries for its caller to spawn.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Where one obstacle goes: the resource path, a scale and a world position. getEnvList fills a
/// list of these and leaves the spawning to its caller.
/// </summary>
public struct structStageEnv{
    public string path;
    public Vector3 scale;
    public Vector3 pos;
    public structStageEnv(string pPath, Vector3 pscale, Vector3 pPos){
        path = pPath;
        scale = pscale;
        pos = pPos;
    }
}

public class StageLib{

    /// <summary>
    /// DEF_FLOOR_END also sets the wrap period: getEnemyRandomByStageLevel and
    /// getEnemyCharBossByStageLevel fold any level above it back into 1..200.
    /// </summary>
    public static int DEF_FLOOR_START = 1;
    public static int DEF_FLOOR_END = 200;
    /// <summary>
    /// Level at which the linear ramps reach full strength. getEnemyLimitCountbyStageLevel hits its
    /// maximum at 30, and getEnvList opens its whole pattern pool from stage 28 on.
    /// </summary>
    public static int DEF_FLOOR_UNITFULL = 30;
    public static float DEF_ENEMYSPEEDRATE_START = 1.0f;
    public static float DEF_ENEMYSPEEDRATE_END = 2.0f;
    /// <summary>
    /// Start and end of the enemy limit ramp in getEnemyLimitCountbyStageLevel.
    /// </summary>
    public static int DEF_ENEMYLIMITCOUNT_START = 5;
    public static int DEF_ENEMYLIMITCOUNT_END = 20;
    /// <summary>
    /// getEnemyCountByStageLevel starts from DEF_ENEMYCOUNT_START and caps the result at
    /// DEF_ENEMYCOUNT_END.
    /// </summary>
    public static int DEF_ENEMYCOUNT_START = 10;
    public static int DEF_ENEMYCOUNT_END = 100;
    public static int DEF_STAGEENEMYCOUNT_START = 10;
    public static int DEF_STAGEENEMYCOUNT_END = 100;
    public static float DEF_STAGE_TIMELIMIT = 180.0f;
    public static float DEF_THRESHOLD_STAGE = 20.0f;
    /// <summary>
    /// Current floor shared by every caller of getCurrentFloor and setCurrentFloor. It starts at
    /// DEF_FLOOR_START, and because it is public, code can also write it directly.
    /// </summary>
    public static int cacheCurrentFloor = DEF_FLOOR_START; 

    public static int getCurrentFloor(){
        return cacheCurrentFloor;
    }

    public static void setCurrentFloor( int floor ){
        // Stored exactly as passed; nothing here clamps it into DEF_FLOOR_START..DEF_FLOOR_END.
        cacheCurrentFloor = floor;
    }

    /// <summary>
    /// Ramps the limit linearly from DEF_ENEMYLIMITCOUNT_START to DEF_ENEMYLIMITCOUNT_END over the
    /// first DEF_FLOOR_UNITFULL levels. For example, level 7 gives rate 7 / 30 = 0.233, offset
    /// (int)(15 * 0.233) = 3, so the limit is 8.
    /// </summary>
    public static int getEnemyLimitCountbyStageLevel( int stageLevel ){
        float tRate = (float)stageLevel / DEF_FLOOR_UNITFULL;
        // Only the upper end is capped, so every level from 30 up gives the full 20.
        if( tRate > 1.0f )
            tRate = 1.0f;

        // The cast truncates toward zero, so the limit grows in whole steps rather than rounding
        // up.
        int tOffset = (int)((DEF_ENEMYLIMITCOUNT_END - DEF_ENEMYLIMITCOUNT_START) * tRate);
        return DEF_ENEMYLIMITCOUNT_START + tOffset;
    }

    /// <summary>
    /// Adds one enemy per level to DEF_ENEMYCOUNT_START: level 25 gives 35, and level 90 or higher
    /// is held at 100.
    /// </summary>
    public static int getEnemyCountByStageLevel( int stageLevel ){
        int count = DEF_ENEMYCOUNT_START + stageLevel;
        if( count > DEF_ENEMYCOUNT_END ){
            count = DEF_ENEMYCOUNT_END;
        }
        return count;
    }
    
    
    /// <summary>
    /// Picks one of two enemy types per ten-level band by coin flip. In each band, the level ending
    /// in 9 always gets the band's second type. That type is also the boss
    /// getEnemyBossTypeByStageLevel returns at the band's upper multiple of ten, except in the
    /// 191..200 band, which has its own boss.
    /// </summary>
    public static eCharType getEnemyRandomByStageLevel( int stageLevel ){
        eCharType outType = eCharType.Type_enemyHelmet;
        // Folds levels above 200 into 1..200: 201 becomes (200 % 200) + 1 = 1, and 400 becomes
        // (399 % 200) + 1 = 200.
        if( stageLevel > DEF_FLOOR_END ){// 200 까지 되돌리기
            stageLevel -= 1;
            stageLevel %= DEF_FLOOR_END;
            stageLevel += 1;
        }
        // Each band excludes its lower bound and includes its upper one: this one covers 191..200,
        // the next covers 181..190, and so on down.
        if( stageLevel > 190 ){ 
            // Random.Range with int arguments excludes its maximum, so it returns 0 or 1 and each
            // band splits its picks evenly between the two types.
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyHeihachi; break; case 1: outType = eCharType.Type_enemyElf; break; }  
            if( stageLevel == 199 ){ outType = eCharType.Type_enemyElf; }
        }else if( stageLevel > 180 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyElf; break; case 1: outType = eCharType.Type_enemyCandy; break; }  
            if( stageLevel == 189 ){ outType = eCharType.Type_enemyCandy; }
        }
        else if( stageLevel > 170 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyCandy; break; case 1: outType = eCharType.Type_enemyMuse; break; }  
            if( stageLevel == 179 ){ outType = eCharType.Type_enemyMuse; }
        }
        else if( stageLevel > 160 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyMuse; break; case 1: outType = eCharType.Type_enemyVox; break; }  
            if( stageLevel == 169 ){ outType = eCharType.Type_enemyVox; }
        }
        else if( stageLevel > 150 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyVox; break; case 1: outType = eCharType.Type_enemyMilk; break; }  
            if( stageLevel == 159 ){ outType = eCharType.Type_enemyMilk; }
        }
        else if( stageLevel > 140 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyMilk; break; case 1: outType = eCharType.Type_enemyMask1; break; }  
            if( stageLevel == 149 ){ outType = eCharType.Type_enemyMask1; }
        }
        else if( stageLevel > 130 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyMask1; break; case 1: outType = eCharType.Type_enemyKoo; break; }  
            if( stageLevel == 139 ){ outType = eCharType.Type_enemyKoo; }
        }
        else if( stageLevel > 120 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyKoo; break; case 1: outType = eCharType.Type_enemyGreen; break; }  
            if( stageLevel == 129 ){ outType = eCharType.Type_enemyGreen; }
        }
        else if( stageLevel > 110 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyGreen; break; case 1: outType = eCharType.Type_enemyAze; break; }  
            if( stageLevel == 119 ){ outType = eCharType.Type_enemyAze; }
        }
        else if( stageLevel > 100 ){ 
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyAze; break; case 1: outType = eCharType.Type_enemyHeihachi; break; }  
            if( stageLevel == 109 ){ outType = eCharType.Type_enemyHeihachi; }
        }
        else if( stageLevel > 90 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyHeihachi; break; case 1: outType = eCharType.Type_enemyFedora; break; }
            if( stageLevel == 99 ){ outType = eCharType.Type_enemyFedora; }
        }else if( stageLevel > 80 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyFedora; break; case 1: outType = eCharType.Type_enemyRobot; break; }
            if( stageLevel == 89 ){ outType = eCharType.Type_enemyRobot; }
        }else if( stageLevel > 70 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyRobot; break; case 1: outType = eCharType.Type_enemyPony; break; }
            if( stageLevel == 79 ){ outType = eCharType.Type_enemyPony; }
        }else if( stageLevel > 60 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyPony; break; case 1: outType = eCharType.Type_enemyPaul; break; }
            if( stageLevel == 69 ){ outType = eCharType.Type_enemyPaul; }
        }else if( stageLevel > 50 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyPaul; break; case 1: outType = eCharType.Type_enemyHorn; break; }
            if( stageLevel == 59 ){ outType = eCharType.Type_enemyHorn; }
        }else if( stageLevel > 40 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyHorn; break; case 1: outType = eCharType.Type_enemyRyu; break; }
            if( stageLevel == 49 ){ outType = eCharType.Type_enemyRyu; }
        }else if( stageLevel > 30 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyRyu; break; case 1: outType = eCharType.Type_enemyFatboy; break; }   
            if( stageLevel == 39 ){ outType = eCharType.Type_enemyFatboy; }
        }else if( stageLevel > 20 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyFatboy; break; case 1: outType = eCharType.Type_enemyBronze; break; }  
            if( stageLevel == 29 ){ outType = eCharType.Type_enemyBronze; }
        }else if( stageLevel > 10 ){
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyBronze; break; case 1: outType = eCharType.Type_enemyKing; break; }
            if( stageLevel == 19 ){ outType = eCharType.Type_enemyKing; }
        }else{
            // Covers 1..10 and also zero or negative levels, which the wrap above leaves
            // untouched.
            switch( Random.Range( 0, 2)){ case 0: outType = eCharType.Type_enemyKing; break; case 1: outType = eCharType.Type_enemyHelmet; break; }
            if( stageLevel == 9 ){ outType = eCharType.Type_enemyHelmet; }
        }
        return outType;
    }

    /// <summary>
    /// Gives about one character level per 2.1 stage levels, truncated: stage 50 gives (int)23.8 =
    /// 23, and stage 100 gives (int)47.6 = 47.
    /// </summary>
    public static int getEnemyCharLevelByStageLevel( int stageLevel ){
        int outLevel = (int)(stageLevel / 2.1f);

        // Low stages whose result falls under UnitLib.DEF_UNIT_LEVEL_START are raised to it.
        if( outLevel < UnitLib.DEF_UNIT_LEVEL_START )
            outLevel = UnitLib.DEF_UNIT_LEVEL_START;

        return outLevel;
    }

    /// <summary>
    /// Returns Master with probability 1 in sLevel, otherwise Student. The odds improve as the
    /// stage climbs, from 1 in 100 at stages 16..20 to 1 in 10 above 90.
    /// </summary>
    public static eGradeType getEnemyCharGradeByStageLevel( int stageLevel ){
        eGradeType retType = eGradeType.Type_Student;

        int sLevel = 100;
        if( stageLevel > 90 ){
            sLevel = 10;
        }else if( stageLevel > 80 ){
            sLevel = 12;
        }else if( stageLevel > 70 ){
            sLevel = 14;
        }else if( stageLevel > 60 ){
            sLevel = 16;
        }else if( stageLevel > 50 ){
            sLevel = 20;
        }else if( stageLevel > 40 ){
            sLevel = 25;
        }else if( stageLevel > 30 ){
            sLevel = 33;
        }else if( stageLevel > 20 ){
            sLevel = 50;
        }else if( stageLevel > 15 ){
            sLevel = 100;
        }else{
            // Stages 15 and below never roll, so they always get Student.
            return retType;
        }

        // Int Random.Range excludes sLevel, giving sLevel equally likely values, and only 0
        // promotes. For example, stage 45 rolls 0..24, a 1 in 25 chance.
        int val = Random.Range( 0, sLevel);
        if( val == 0 ){
            retType = eGradeType.Type_Master;
        }
        return retType;
    }

    // 보스 생성여부를 결정한다
    public static bool getEnemyCharBossByStageLevel( int stageLevel, int createdCount, out eCharType outType, out eGradeType outGrade, out int outLevel){
        // Returns true when this call should spawn a boss-type enemy, and fills the out values for
        // it. After wrapping, only multiples of ten can spawn, and only on the call where
        // createdCount is exactly 5 (or 5 and 50 at level 200). Every other call returns false.
        bool isCreated = false;
        // The defaults are written first because out parameters must be assigned on every path.
        // Callers should read them only when the method returns true.
        outType = eCharType.Type_enemyHelmet;
        // The grade is GrandMaster on every path, including when nothing spawns.
        outGrade = eGradeType.Type_GrandMaster;
        
        // Adds 3 + stage / 40 (integer division) to getEnemyCharLevelByStageLevel's result, using
        // the unwrapped stage. Stage 80 adds 5 and stage 240 adds 9, even though stage 240 reuses
        // stage 40's boss.
        outLevel = getEnemyCharLevelByStageLevel( stageLevel ) + 3 + stageLevel / 40;
        // Wrapping happens after the level is set, so the switch below sees 1..200 while outLevel
        // still reflects the raw stage.
        if( stageLevel > DEF_FLOOR_END ){// 200 까지 되돌리기
            stageLevel -= 1;
            stageLevel %= DEF_FLOOR_END;
            stageLevel += 1;
        }
        switch( stageLevel ){
        case 10:
        case 20: 
        case 30: 
        case 40: 
        case 50: 
        case 60: 
        case 70:
        case 80: 
        case 90: 
        case 100: 
        case 110: 
        case 120: 
        case 130: 
        case 140: 
        case 150:
        case 160: 
        case 170: 
        case 180: 
        case 190:
            // The exact equality makes this a one-shot trigger at the fifth count; a caller that
            // skips past 5 gets no boss for the level.
            if( createdCount == 5 ){
                outType = getEnemyBossTypeByStageLevel(stageLevel);
                isCreated = true;
            }
            break;
        // Level 200 has two triggers: an extra Elf at count 5 and the level's own boss at count
        // 50. The two ifs cannot both match in one call.
        case 200:
            if( createdCount == 5 ){// 엘프 소환
                outType = eCharType.Type_enemyElf;
                isCreated = true;
            }

            if( createdCount == 50 ){// 보세김 소환
                outType = getEnemyBossTypeByStageLevel(stageLevel);
                isCreated = true;
            }
            break;
        }
        return isCreated;
    }

    /// <summary>
    /// Maps a multiple of ten in 10..200 to that level's boss type. Any other value, including
    /// unwrapped levels above 200, gives Type_null, so callers must wrap first as
    /// getEnemyCharBossByStageLevel does.
    /// </summary>
    public static eCharType getEnemyBossTypeByStageLevel( int stageLevel ){
        eCharType outType = eCharType.Type_null;
        switch( stageLevel ){
        case 10: outType = eCharType.Type_enemyHelmet; break; 
        case 20: outType = eCharType.Type_enemyKing; break;
        case 30: outType = eCharType.Type_enemyBronze; break;
        case 40: outType = eCharType.Type_enemyFatboy; break;
        case 50: outType = eCharType.Type_enemyRyu; break;
        case 60: outType = eCharType.Type_enemyHorn; break;
        case 70: outType = eCharType.Type_enemyPaul; break;
        case 80: outType = eCharType.Type_enemyPony; break;
        case 90: outType = eCharType.Type_enemyRobot; break;
        case 100: outType = eCharType.Type_enemyFedora; break;
        case 110: outType = eCharType.Type_enemyHeihachi; break;
        case 120: outType = eCharType.Type_enemyAze; break;
        case 130: outType = eCharType.Type_enemyGreen; break;
        case 140: outType = eCharType.Type_enemyKoo; break;
        case 150: outType = eCharType.Type_enemyMask1; break;
        case 160: outType = eCharType.Type_enemyMilk; break;
        case 170: outType = eCharType.Type_enemyVox; break;
        case 180: outType = eCharType.Type_enemyMuse; break;
        case 190: outType = eCharType.Type_enemyCandy; break;
        case 200: outType = eCharType.Type_enemyBoseKim; break;
        }
        return outType;
    }
    /// <summary>
    /// 생명력, 돈 아이템 생성
    /// </summary>
    public static void createItem( eGradeType grade, int level, Vector3 pos ){
        // 체력
        int val = Random.Range(0, 8);
        // Int Random.Range(0, 8) yields 0..7, so a life item drops one time in eight, regardless
        // of grade.
        if( val == 0 ){
            itemMgr.createItem( eItemType.eLife, pos );
        }

        // Coins scale with grade: 1 by default, 3 for Master and 10 for GrandMaster, so every call
        // drops at least one coin.
        int coinCount = 1;
        // 돈
        if( grade == eGradeType.Type_Master ){
            coinCount = 3;
        }else if( grade == eGradeType.Type_GrandMaster ){
            coinCount = 10;
        }

        // All coins are requested at the same pos as the life item.
        for( int i=0; i<coinCount; i++ ){
            itemMgr.createItem( eItemType.eCoin, pos );
        }
    }

    /// <summary>
    /// Builds a random obstacle layout for one stage, with up to four clusters, one near each
    /// corner anchor. Each cluster is one of 21 patterns of up to nine boxes, stones or poles.
    /// Later stages unlock more patterns, including the taller stacked ones.
    /// </summary>
    public static List<structStageEnv> getEnvList(int curStage){
        string boxPath = "modelMass/env/woodbox1";
        string bongPath = "modelMass/env/woodbong";
        string stonePath = "modelMass/env/stonebox1";
        // The r2 switch reassigns envPath and scaleA on every pass, so these first values never
        // reach the list.
        string envPath = boxPath;
        List<structStageEnv> entlist = new List<structStageEnv>();
        structStageEnv tEnvObj;

        Vector3 scaleA = new Vector3(1, 1, 1);
        // Heights of the first, second and third layers; each pattern offset adds one of these to
        // the anchor's y.
        float boxH = 0.5f;
        float bigBoxH = 3.0f;
        float huge = 5.5f;

        // Half-width of the anchor square before the random scale is applied.
        float lp = 7.0f;

        // The four anchors sit at (±7, 0.5, ±7); the names only label which corner is which.
        Vector3 v3_LeftLongSide = new Vector3( -lp, 0.5f, lp );
        Vector3 v3_rightLongSide = new Vector3( lp, 0.5f, lp );
        Vector3 v3_LeftShortSide = new Vector3( -lp, 0.5f, -lp );
        Vector3 v3_rightShortSide = new Vector3( lp, 0.5f, -lp );
        // One pass per anchor: i values 0..3 pick left-long, right-long, left-short, then
        // right-short through the default branch.
        for( int i=0; i<4; i++ ) {
             // One chance in ten to leave this corner empty.
             int r0 = Random.Range(0, 10);
            if( r0 == 0 )
                continue;
            
            Vector3 tItemV3 = v3_rightShortSide;
            // Float Random.Range includes both ends, and the whole anchor is scaled, y included.
            // For example, r1 = 1.2 puts the corner at (±8.4, 0.6, ±8.4) and a first-layer item at
            // y = 0.5 + 0.6 = 1.1.
            float r1 = Random.Range(0.6f, 1.5f);
            switch( i ){
            case 0: tItemV3 = v3_LeftLongSide * r1; break;
            case 1: tItemV3 = v3_rightLongSide * r1; break;
            case 2: tItemV3 = v3_LeftShortSide * r1; break;
            default: tItemV3 = v3_rightShortSide * r1; break;
            }
            // Equal odds of box, stone or pole; the pole gets a thin, tall base scale.
            int r2 = Random.Range(0, 3);
            switch( r2 ){
            case 0:
                envPath = boxPath;
                scaleA = new Vector3(1, 1, 1);
                break;
            case 1:
                envPath = stonePath;
                scaleA = new Vector3(1, 1, 1);
                break;
            case 2:
                envPath = bongPath;
                scaleA = new Vector3(0.5f, 4, 0.5f);
                break;
            }
            // Doubles the freshly set base scale, giving (2, 2, 2) for boxes and stones and (1, 8,
            // 1) for poles. Because scaleA is reset on each pass, the doubling never compounds
            // across corners.
            scaleA *= 2.0f;

            // Stage progress as a fraction of DEF_FLOOR_UNITFULL, held to 0.2..1, with anything
            // above 0.9 rounded up to 1.
            float rarity = (float)curStage / DEF_FLOOR_UNITFULL;
            if( rarity > 0.9f ){
                rarity = 1.0f;
            }

            if( rarity < 0.2f ){
                rarity = 0.2f;
            }
            // Sets how many patterns are in the draw pool: stage 1 gives (int)(21 * 0.2) = 4
            // (patterns 0..3), stage 15 gives 10, and stage 28 or later gives all 21. With a
            // minimum of 4 and a maximum of 21, every roll lands on a case below, so each kept
            // corner adds at least one entry.
            int drawCount = 21;
            drawCount = (int)(drawCount * rarity);

            // Lower patterns stay possible at every stage, so later stages widen the mix rather
            // than replace it.
            int r3 = Random.Range(0, drawCount);
            switch( r3 ){
            // Pattern 0: one item on the first layer, at the anchor.
            case 0:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj);
                break;
            // Pattern 1: a two-high stack; poles keep only the bottom piece.
            case 1:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj);
                // No pattern ever stacks poles; the higher layers are added only for boxes and
                // stones.
                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj);
                }
                break;
            
            // Pattern 2: a three-high stack at the anchor.
            case 2:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj);
                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj);
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, huge, 0) + tItemV3);
                    entlist.Add(tEnvObj);
                }
                break;
            
            // Pattern 3: a pair, one unit either side of the anchor along x.
            case 3:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj);
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 4: a row of three along x, two units apart.
            case 4:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 5: the pattern 3 pair turned to run along z.
            case 5:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 1) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 6: a row of three along z, two units apart.
            case 6:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 7: an x pair with one piece on the second layer, centred over both.
            case 7:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                }
                break;
            // Pattern 8: a z pair with a centred piece on the second layer.
            case 8:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 1) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                }
                break;
            
            // Pattern 9: the x row of three built three layers high, nine pieces in all, or three
            // for poles.
            case 9:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj );

                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, huge, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, huge, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, huge, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                }
                break;
            // Pattern 10: the z row of three built three layers high.
            case 10:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, -2) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 2) + tItemV3);
                    entlist.Add(tEnvObj );

                    
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, huge, -2) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, huge, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, huge, 2) + tItemV3);
                    entlist.Add(tEnvObj );
                }
                break;
            // Pattern 11: a square of four at (±1, ±1).
            case 11:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, boxH, -1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, boxH, -1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, boxH, 1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, boxH, 1) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 12: a wider square of four at (±2, ±2).
            case 12:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 13: four pieces at x ±2, z ±1.
            case 13:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, -1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, -1) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 1) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 14: four pieces at x ±1, z ±2.
            case 14:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 15: a cross of four at distance 2 from the anchor, with the centre left
            // open.
            case 15:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 16: the pattern 15 cross with a second layer over each arm.
            case 16:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, -2) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, bigBoxH, 2) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, bigBoxH, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                }
                break;
            // Pattern 17: two rings of the cross, at distance 2 and 4, all on the first layer,
            // eight pieces in all.
            case 17:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );

                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, -4) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, boxH, 4) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-4, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(4, boxH, 0) + tItemV3);
                entlist.Add(tEnvObj );
                break;
            // Pattern 18: corners at (±2, ±2) with a tighter (±1, ±1) square on the second layer.
            case 18:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, bigBoxH, -1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, bigBoxH, -1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, bigBoxH, 1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, bigBoxH, 1) + tItemV3);
                    entlist.Add(tEnvObj );
                }
                break;
            // Pattern 19: two-high corner columns at (±2, ±2), topped by a (±1, ±1) square on the
            // third layer.
            case 19:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, bigBoxH, -2) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, bigBoxH, -2) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, bigBoxH, 2) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, bigBoxH, 2) + tItemV3);
                    entlist.Add(tEnvObj );

                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, huge, -1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, huge, -1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, huge, 1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, huge, 1) + tItemV3);
                    entlist.Add(tEnvObj );
                }
                break;
            // Pattern 20: corners at (±2, ±2), a (±1, ±1) square on the second layer and a single
            // piece at the top centre.
            case 20:
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, -2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );
                tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(2, boxH, 2) + tItemV3);
                entlist.Add(tEnvObj );

                if( envPath != bongPath ){
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, bigBoxH, -1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, bigBoxH, -1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(-1, bigBoxH, 1) + tItemV3);
                    entlist.Add(tEnvObj );
                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(1, bigBoxH, 1) + tItemV3);
                    entlist.Add(tEnvObj );

                    tEnvObj = new structStageEnv(envPath, scaleA, new Vector3(0, huge, 0) + tItemV3);
                    entlist.Add(tEnvObj );
                }
                break;
            }
        }
        // Empty only if all four corners hit the one-in-ten skip; otherwise each corner
        // contributes at least one entry.
        return entlist;
    }
}
