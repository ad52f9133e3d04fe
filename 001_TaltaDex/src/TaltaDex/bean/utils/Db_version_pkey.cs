/*
 * Key object carrying a single version string. It can be built empty or from a given string, and
 * both paths run the parameterless base constructor.
 */
using TaltaDex;
using TaltaDex.request;

namespace TaltaDex.bean.utils
{
    /// <summary>
    /// Primary key holding a version string.
    /// </summary>
    public class Db_version_pkey : SKPKeyBase, SKPkeyInterface
    {
        public string version_string { get; set; }

        public Db_version_pkey() : base() { }

        public Db_version_pkey(string version_string) : this()
        {
            this.version_string = version_string;
        }
    }
}
