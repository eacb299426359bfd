/*
 * Assembly-level attribute that stores one support address string, set once through the
 * constructor and read back through SupportUrl or ToString.
 */
using System;
namespace GALNONIX.Core
{
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblySupportUrl : Attribute
    {
        readonly string supportUrl;

        /// <summary>
        /// The parameterless form stores an empty string rather than null.
        /// </summary>
        public AssemblySupportUrl():
            this(string.Empty)
        {
        }

        public AssemblySupportUrl(string supportUrl)
        {
            this.supportUrl = supportUrl;
        }

        public string SupportUrl
        {
            get { return supportUrl; }
        }

        public override string ToString()
        {
            return SupportUrl;
        }
    }
}
