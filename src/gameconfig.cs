/*
 * Holds a single global static flag for fast test play, off by default.
 */
using UnityEngine;

public class gameConfig
{
    public static bool DEF_TEST_FASTPLAY = false;
}
