/*
 * An empty class with no members, state or behaviour.
 */
namespace SyvoBex
{
    public class Hole2Slot
    {
    }
}
