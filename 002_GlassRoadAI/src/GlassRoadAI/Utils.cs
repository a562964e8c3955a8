/*
 * Holds an empty Utils class with no members.
 */
namespace GlassRoadAI
{
    public class Utils
    {

    }
}
