/*
 * Declares a public class whose only member is an empty constructor, so its instances hold no
 * state and do nothing.
 */
namespace IxroRix.MuSor.Framework.Classes
{
    public class globalKeyboardHook
    {
        public globalKeyboardHook()
        {

        }
    }
}
