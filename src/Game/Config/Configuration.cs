/*
 * Declares an empty configuration class in Game.Config with no members.
 */
using Game.Data;

namespace Game.Config
{ 
    public class Configuration
    {
    }
}
