/*
 * Carries one read-only string through an event, set in the constructor and read through Modal.
 */
using System;

namespace ScmClient.Components.OtherUserControl
{
    public class MyEventArgs : EventArgs
    {
        string modal;
        public MyEventArgs(string modal)
        {
            this.modal = modal;
        }

        public string Modal
        {
            get
            {
                return modal;
            }
        }
    }
}
