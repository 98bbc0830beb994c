/*
 * Maps the text names used for combo keys and key actions to the InputKeyDefine and KeyActionType
 * enums, and holds two float duration constants. The string fields are public and not readonly, so
 * another class can reassign them, and each converter compares against whatever value they hold
 * when it is called. Both converters return an invalid enum member when no name matches instead of
 * throwing.
 */
using System;

namespace GameData
{
	public class ComboKeyDefine
	{
		public static string KEY_NAME_ATTACK = "attack";
		public static string KEY_NAME_UP = "up";
		public static string KEY_NAME_DOWN = "down";
		public static string KEY_NAME_LEFT = "backward";
		public static string KEY_NAME_RIGHT = "forward";
		public static string KEY_NAME_A = "A";
		public static string KEY_NAME_B = "B";
		public static string KEY_NAME_SKILL1 = "skill1";
		public static string KEY_NAME_SKILL2 = "skill2";
		public static string KEY_NAME_SKILL3 = "skill3";
		public static string KEY_NAME_SKILL4 = "skill4";
		public static string KEY_NAME_DAZHAO = "dazhao";
		public static string KEY_NAME_QIANA = "fastmove";
		public static string KEY_NAME_CHONGCI = "chongqi";
		public static string KEY_ACTTYPE_PRESSED = "pressed";
		public static string KEY_ACTTYPE_PRESSING = "pressing";
		public static string KEY_ACTTYPE_RELEASED = "released";
		public static string KEY_ACTTYPE_NOTPRESSING = "notpressing";
		public static string KEY_NAME_BAOQI = "baoqi";
		public static string KEY_NAME_PARRY = "parry";
		public static string KEY_NAME_PARRY_RELEASE = "parryrelease";
		public static string KEY_NAME_JUMP = "jump";

		/// <summary>
		/// Walks an if/else chain with ordinal, case-sensitive Equals and returns the first match.
		/// "Forward" or "Attack" therefore gives EINPUTKEY_INVAILD, as does any name with no branch
		/// here, such as KEY_NAME_CHONGCI or KEY_NAME_BAOQI. The comparison is made on strKeyName
		/// itself, so a null name throws NullReferenceException rather than returning invalid.
		/// </summary>
		public static InputKeyDefine ConvertStringToInputKey(string strKeyName)
		{
			if (strKeyName.Equals(KEY_NAME_ATTACK))
				return InputKeyDefine.EINPUTKEY_SKILL_BEGIN;
			else if (strKeyName.Equals(KEY_NAME_UP))
				return InputKeyDefine.EINPUTKEY_SKILL_END;
			else if (strKeyName.Equals(KEY_NAME_DOWN))
				return InputKeyDefine.EINPUTKEY_DOWN;
			else if (strKeyName.Equals(KEY_NAME_LEFT))
				return InputKeyDefine.EINPUTKEY_LEFT;
			else if (strKeyName.Equals(KEY_NAME_RIGHT))
				return InputKeyDefine.EINPUTKEY_RIGHT;
			else if (strKeyName.Equals(KEY_NAME_A))
				return InputKeyDefine.EINPUTKEY_SKILL_BEGIN;
			else if (strKeyName.Equals(KEY_NAME_B))
				return InputKeyDefine.EINPUTKEY_B;
			else if (strKeyName.Equals(KEY_NAME_SKILL1))
				return InputKeyDefine.EINPUTKEY_SKILL1;
			else if (strKeyName.Equals(KEY_NAME_SKILL2))
				return InputKeyDefine.EINPUTKEY_SKILL2;
			else if (strKeyName.Equals(KEY_NAME_SKILL3))
				return InputKeyDefine.EINPUTKEY_SKILL3;
            else if (strKeyName.Equals(KEY_NAME_SKILL4))
	            return InputKeyDefine.EINPUTKEY_SKILL4;
			else if (strKeyName.Equals(KEY_NAME_DAZHAO))
				return InputKeyDefine.EINPUTKEY_UNIQUESKILL;
			else if (strKeyName.Equals(KEY_NAME_QIANA))
				return InputKeyDefine.EINPUTKEY_FASTMOVE;
            else if (strKeyName.Equals(KEY_NAME_PARRY))
                return InputKeyDefine.EINPUTKEY_PARRY;
            else if (strKeyName.Equals(KEY_NAME_PARRY_RELEASE))
                return InputKeyDefine.EINPUTKEY_PARRY_RELEASE;
            else if (strKeyName.Equals(KEY_NAME_JUMP))
                return InputKeyDefine.EINPUTKEY_JUMP;
			else
				return InputKeyDefine.EINPUTKEY_INVAILD;
		}

		/// <summary>
		/// Compares the action name against the four KEY_ACTTYPE_* strings in order and returns
		/// KAT_Invalid for anything else. The match is exact, so "Pressed" is invalid. A null name
		/// throws on the Equals call.
		/// </summary>
		public static KeyActionType ConvertStringToKeyActionType(string strActType)
		{
			string key = strActType;

			if (key.Equals(KEY_ACTTYPE_PRESSED))
				return KeyActionType.KAT_IsDown;
			else if (key.Equals(KEY_ACTTYPE_PRESSING))
				return KeyActionType.KAT_WasPressed;
			else if (key.Equals(KEY_ACTTYPE_RELEASED))
				return KeyActionType.KAT_WasReleased;
			else if (key.Equals(KEY_ACTTYPE_NOTPRESSING))
				return KeyActionType.KAT_IsUp;
			else
				return KeyActionType.KAT_Invalid;
		}

        public const float UNLIMITED_DURATION = 100000000;
        public const float CHANGEDIR_DURATION = 0.5f;
	}
}
