// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Names the static method that registers a custom editor's settings class.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registrationMethodName)
        {
            RegistrationMethodName = registrationMethodName;
        }

        public string RegistrationMethodName { get; }
    }
}
