/*
 * Checks the helper types around the Desktop Connector API. Each error ReturnCode must carry the
 * title and text stored under its key in the assembly's string resources, and a code without a
 * message must give empty text. The tests also check how a referenced item becomes a
 * ReferencedItemInfo, and how enums map to and from their description strings.
 */
using System;
using System.Resources;
using Autodesk.DesktopConnector.API;
using CollaborationUtils;
using Xunit;

namespace DesktopConnectorInterop.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// RequiresUpdate and ForcedUpdate expect the same REQUIRESUPDATE strings. Each key gets
        /// _TITLE and _TEXT appended before lookup.
        /// </summary>
        [Theory]
        [InlineData(ReturnCode.DesktopConnectorApiRequiresUpdateError, "DESKTOPCONNECTOR_EXCEPTION_APIREQUIRESUPDATE")]
        [InlineData(ReturnCode.DesktopConnectorRequiresUpdateError, "DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE")]
        [InlineData(ReturnCode.DesktopConnectorForcedUpdateError, "DESKTOPCONNECTOR_EXCEPTION_REQUIRESUPDATE")]
        [InlineData(ReturnCode.DesktopConnectorNotRunningError, "DESKTOPCONNECTOR_EXCEPTION_NOTRUNNING")]
        [InlineData(ReturnCode.DesktopConnectorNotInstalledError, "DESKTOPCONNECTOR_EXCEPTION_NOTINSTALLED")]
        [InlineData(ReturnCode.DesktopConnectorApiError, "DESKTOPCONNECTOR_EXCEPTION_APIEXCEPTION")]
        [InlineData(ReturnCode.NoInternetConnectionError, "DESKTOPCONNECTOR_EXCEPTION_NOTCONNECTED")]
        [InlineData(ReturnCode.UserNotEntitled, "DESKTOPCONNECTOR_USER_NOT_ENTITLED")]
        public void CarriesTheLocalizedErrorOfItsCode(ReturnCode code, string key)
        {
            // GetString returns null for a missing key, so the NotEmpty check keeps the equality
            // from passing merely because both the title and the resource are absent.
            var strings = new ResourceManager("DesktopConnectorInterop.Resources.strings", typeof(DocsDrive).Assembly);
            var error = new DesktopConnectorException(code).Error;

            Assert.NotEmpty(error.Title);
            Assert.Equal(strings.GetString(key + "_TITLE"), error.Title);
            Assert.Equal(strings.GetString(key + "_TEXT"), error.Text);
        }

        [Fact]
        public void CarriesAnEmptyErrorForACodeWithoutMessage()
        {
            // Even with a message given, InternalError maps to no title or text.
            var error = new DesktopConnectorException(ReturnCode.InternalError, "failed").Error;

            Assert.Empty(error.Title);
            Assert.Empty(error.Text);
        }

        [Fact]
        public void TurnsAReferencedItemIntoItsInfo()
        {
            // A decimal reference id is shown in hexadecimal: 255 becomes "FF". The suggested path
            // is the item's WorkspacePath.
            var referenced = new ReferencedItem { ReferenceId = "255", Item = new Item { WorkspacePath = "/ACCDocs/Xref.dwg" } };
            var info = new ReferencedItemInfo(referenced);

            Assert.Equal("FF", info.ReferenceId);
            Assert.Equal("/ACCDocs/Xref.dwg", info.SuggestedPath);
        }

        [Fact]
        public void KeepsANonNumericReferenceIdAndGivesNoPathWithoutItem()
        {
            // "1A2B" is not a decimal number, so it is kept unchanged. With no Item, the suggested
            // path is an empty string, not null.
            var info = new ReferencedItemInfo(new ReferencedItem { ReferenceId = "1A2B" });

            Assert.Equal("1A2B", info.ReferenceId);
            Assert.Empty(info.SuggestedPath);
        }

        [Fact]
        public void MapsEnumsToAndFromTheirDescriptions()
        {
            Assert.Equal("Platform.Sync", CommandId.Synchronize.GetDescription());
            Assert.Equal(DriveType.Fusion, ExtensionUtils.Desc2DriveType("Autodesk.DataSourceType.Fusion"));
        }

        [Fact]
        public void FallsBackForUnknownDescriptionsAndEnumsWithoutOne()
        {
            // An unknown description falls back to Undefined, and an enum member without a
            // description gives its own name. A plain int such as 5 is not an enum, so
            // GetDescription throws ArgumentException.
            Assert.Equal(DriveType.Undefined, ExtensionUtils.Desc2DriveType("Autodesk.DataSourceType.Unknown"));
            Assert.Equal("eCached", LocalState.eCached.GetDescription());
            Assert.Throws<ArgumentException>(() => 5.GetDescription());
        }
    }
}
