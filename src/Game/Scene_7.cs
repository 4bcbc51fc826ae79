/*
 * Scene with no behaviour of its own beyond the base scene loop.
 */
using UnityEngine;

public class SceneLoop_7 : SceneLoopDaddy {


}
