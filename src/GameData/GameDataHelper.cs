/*
 * Declares an empty helper class with no fields or methods.
 */
using GFramework;
using System.Security.Cryptography;

namespace GameData
{
    public class GameDataHelper
    {
    }
}
