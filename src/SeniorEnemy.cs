/*
 * Senior enemy body; it adds nothing to BaseEnemy and serves as a distinct component type.
 */
using UnityEngine;


public class SeniorEnemy : BaseEnemy
{
}
