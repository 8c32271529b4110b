/*
 * A simple object whose constructor sets fixed name and password strings and fills user2 from
 * User.CreateUnknownId, leaving user unset.
 */
using TurboVUi;
using System.Windows.Forms;

namespace DatabaseViewer
{
    class TestObject
    {
        public string name;
        string password;
        User user;
        User user2;

        public TestObject()
        {
            name = "test";
            password = "1234";
            user2 = User.CreateUnknownId();
        }
    }
}
