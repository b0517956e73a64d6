/*
 * Holds the one button string pressed on the mobile interface in a lazily created shared instance.
 * The UI side calls SetButtonPressed and Reset, and input checks ask IsButtonPressed.
 */
namespace Undying.Interaction
{
    public class MobileInteractButtonAdapter
    {
        private string _currentButtonString;

        private static MobileInteractButtonAdapter _instance;

        public string CurrentButtonString
        {
            get { return _currentButtonString; }
        }

        public static MobileInteractButtonAdapter Instance
        {
            get
            {
                // Created on the first access to Instance; no locking is done.
                if (_instance == null)
                {
                    _instance = new MobileInteractButtonAdapter();
                }

                return _instance;
            }
        }

        public void Reset()
        {
            _currentButtonString = null;
        }
        
        public void SetButtonPressed(string buttonString)
        {
            _currentButtonString = buttonString;
        }

        public bool IsButtonPressed(string buttonString)
        {
            if (_currentButtonString == null)
            {
                return false;
            }

            // Uses an exact ordinal match, so after SetButtonPressed("Bag"),
            // IsButtonPressed("Bag") is true and IsButtonPressed("bag") is false.
            return _currentButtonString.Equals(buttonString);
        }
    }
}
