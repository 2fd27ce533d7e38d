/*
 * A key file in a folder that does not exist is answered with a user entry error.
 */
using System.IO;
using OBDENOR.Common.Security.Control;
using OBDENOR.Common.Security.Entity;
using Xunit;

namespace Tests.Libs
{
    public class SecurityTests
    {
        [Fact]
        public void MissingKeyFileIsRefused()
        {
            string keyFile = Path.Combine(Path.GetTempPath(), "no-such-dir-" + System.Guid.NewGuid(), "MM3D.key");
            Assert.Equal(SecurityCheckResultType.UserEntryError, SecurityManager.CheckSecurity(keyFile));
        }
    }
}
