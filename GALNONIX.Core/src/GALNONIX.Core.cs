/*
 * Defines six assembly-level attributes, each carrying one string of build or release metadata
 * that is set through a constructor argument and read back through a property or ToString. The
 * types share no state and never call one another. Each value is fixed for the life of its
 * attribute instance because the backing field is readonly.
 */
using System;
namespace GALNONIX.Core
{
    /// <summary>
    /// Only assemblies are valid targets, so it is applied with the assembly: prefix. AllowMultiple
    /// keeps its default of false, so an assembly can carry at most one of these.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyBuildDateAttribute : Attribute
    {
        private readonly string buildDate;
        /// <summary>
        /// Chains to the one-argument constructor so the field is assigned in a single place; any
        /// check added there covers both constructors.
        /// </summary>
        public AssemblyBuildDateAttribute() : this(string.Empty)
        {
        }
        public AssemblyBuildDateAttribute(string buildDate)
        {
            // The argument is stored as given with no validation, so a null passed here comes back
            // as null from BuildDate and from ToString.
            this.buildDate = buildDate;
        }
        public string BuildDate
        {
            get
            {
                return this.buildDate;
            }
        }
        /// <summary>
        /// Returns the stored text unchanged, so formatting the attribute yields exactly the
        /// constructor argument.
        /// </summary>
        public override string ToString()
        {
            return this.BuildDate;
        }
    }
    /// <summary>
    /// Follows the same single-string pattern as the build date attribute, with the same
    /// assembly-only, one-per-assembly usage.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyBuildNumberAttribute : Attribute
    {
        private readonly string buildNumber;
        public AssemblyBuildNumberAttribute() : this(string.Empty)
        {
        }
        public AssemblyBuildNumberAttribute(string buildNumber)
        {
            this.buildNumber = buildNumber;
        }
        public string BuildNumber
        {
            get
            {
                return this.buildNumber;
            }
        }
        public override string ToString()
        {
            return this.BuildNumber;
        }
    }
    [AttributeUsage(System.AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyBuildTimeAttribute : Attribute
    {
        private readonly string buildTime;
        public AssemblyBuildTimeAttribute() : this(string.Empty)
        {
        }
        public AssemblyBuildTimeAttribute(string buildTime)
        {
            this.buildTime = buildTime;
        }
        public string BuildTime
        {
            get
            {
                return this.buildTime;
            }
        }
        public override string ToString()
        {
            return this.BuildTime;
        }
    }
    /// <summary>
    /// Unlike its neighbours, this class name has no Attribute suffix, so it is applied under
    /// exactly this name.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyCommitHash : Attribute
    {
        private readonly string commitHash;
        public AssemblyCommitHash() : this(string.Empty)
        {
        }
        public AssemblyCommitHash(string commitHash)
        {
            this.commitHash = commitHash;
        }
        public string CommitHash
        {
            get
            {
                return this.commitHash;
            }
        }
        public override string ToString()
        {
            return this.CommitHash;
        }
    }
    /// <summary>
    /// Has no Attribute suffix either; the stored text is kept as a plain string and is never
    /// parsed as a Uri.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyDownloadUrl : Attribute
    {
        private readonly string downloadUrl;
        public AssemblyDownloadUrl() : this(string.Empty)
        {
        }
        public AssemblyDownloadUrl(string downloadUrl)
        {
            this.downloadUrl = downloadUrl;
        }
        public string DownloadUrl
        {
            get
            {
                return this.downloadUrl;
            }
        }
        public override string ToString()
        {
            return this.DownloadUrl;
        }
    }
    [AttributeUsage(System.AttributeTargets.Assembly, Inherited = false)]
    public sealed class AssemblyReleaseTypeAttribute : Attribute
    {
        private readonly string releaseType;
        public AssemblyReleaseTypeAttribute() : this(string.Empty)
        {
        }
        public AssemblyReleaseTypeAttribute(string releaseType)
        {
            this.releaseType = releaseType;
        }
        public string ReleaseType
        {
            get
            {
                return this.releaseType;
            }
        }
        public override string ToString()
        {
            // As in the other five classes, this returns null if null was passed to the
            // constructor.
            return this.ReleaseType;
        }
    }
}
