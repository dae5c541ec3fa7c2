/*
 * Defines one callback index, HomePageActivated, fixed at zero.
 */
namespace CollaborationUtils
{
     public enum JSCallbackIndex
    {
        HomePageActivated = 0
    }
}
