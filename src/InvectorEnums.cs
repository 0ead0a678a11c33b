/*
 * Enums for animation type, camera mode, attack type, hit box type, tracked human bones and melee
 * behaviour.
 */
using System;

public enum AnimationType
{
	Humanoid = 0,
	Generic = 1
}
public enum TPCameraMode
{
	FreeDirectional = 0,
	FixedAngle = 1,
	FixedPoint = 2
}
public enum vAttackType
{
	Unarmed = 0,
	MeleeWeapon = 1
}
/// <summary>
/// Because of [Flags], the values combine bitwise: Damage | Recoil is 3.
/// </summary>
[Flags]
public enum vHitBoxType
{
	Damage = 1,
	Recoil = 2
}
public enum vHumanBones
{
	RightHand = 0,
	RightLowerArm = 1,
	RightUpperArm = 2,
	RightShoulder = 3,
	LeftHand = 4,
	LeftLowerArm = 5,
	LetfUpperArm = 6,
	LeftShoulder = 7,
	RightFoot = 8,
	RightLowerLeg = 9,
	RightUpperLeg = 10,
	LeftFoot = 11,
	LeftLowerLeg = 12,
	LeftUpperLeg = 13,
	Chest = 14,
	Head = 15
}
public enum vMeleeType
{
	OnlyDefense = 0,
	OnlyAttack = 1,
	AttackAndDefense = 2
}
