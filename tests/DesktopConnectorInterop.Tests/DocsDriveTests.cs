/*
 * Tests DocsDrive against an in-memory Desktop Connector service that each test's constructor
 * starts with a BIM Docs drive and a BIM Team drive. Ids come from the Forge properties of a file
 * on the server. A file off the server, or on no drive, gives empty strings and an untouched
 * waypoint, and a stopped service surfaces as DesktopConnectorException. Because Start replaces
 * one process-wide instance, these tests share a collection that runs them serially.
 */
using System.Collections.Generic;
using Autodesk.DesktopConnector.API;
using CollaborationUtils;
using Xunit;

namespace DesktopConnectorInterop.Tests
{
    // The stand-in Desktop Connector is process-wide: the tests that start it run one at a time.
    [CollectionDefinition("DesktopConnector", DisableParallelization = true)]
    public class DesktopConnectorCollection
    {
    }

    [Collection("DesktopConnector")]
    public class DocsDriveTests
    {
        private const string SitePath = "/ACCDocs/Hub/Tower/Site.dwg";
        private const string DraftPath = "/ACCDocs/Hub/Tower/Draft.dwg";
        /// <summary>
        /// The wrapper finds drives by comparing this string with a DriveType description, so it
        /// must be exactly the BIMDocs description for a lookup by drive type to reach this drive.
        /// </summary>
        private readonly Drive _docs = new Drive("docs", "Autodesk.DataSourceType.BIMDocs");
        private readonly Drive _team = new Drive("team", "Autodesk.DataSourceType.BIMTeam");

        /// <summary>
        /// Exposes the protected PropertyDefinitions so a test can read it.
        /// </summary>
        private class CallerDocsDrive : DocsDrive
        {
            public List<PropertyDefinition> Definitions => PropertyDefinitions;
        }

        public DocsDriveTests()
        {
            // Site and Draft carry the same Forge properties and differ only in IsOnServer, so the
            // empty ids expected for Draft rest on that flag alone.
            _docs.Items.Add(File("Site.dwg", SitePath, true, "item"));
            _docs.Items.Add(File("Draft.dwg", DraftPath, false, "draft"));
            _docs.PropertyDefinitions.Add(new PropertyDefinition("ForgeProjectId"));
            // The Team file shares hub and project ids with the Docs files and differs only in its
            // item id, so a lookup of team-item shows which drive was searched.
            _team.Items.Add(File("Plan.dwg", "/Team/Plan.dwg", true, "team-item"));
            // xUnit builds a new instance for each test, so every test restarts the service with
            // fresh drives, including after the test that stops it.
            DesktopConnectorService.Start(_docs, _team);
        }

        private static Item File(string name, string path, bool isOnServer, string itemId)
        {
            var item = new Item { Name = name, WorkspacePath = path, IsOnServer = isOnServer };
            item.Properties["ForgeHubId"] = "hub";
            item.Properties["ForgeProjectId"] = "project";
            item.Properties["ForgeParentId"] = "parent";
            item.Properties["ForgeItemId"] = itemId;
            // For the item id "item", this gives the version id "item?version=2".
            item.Properties["ForgeVersionId"] = itemId + "?version=2";
            return item;
        }

        private static string[] Ids(DocsDrive drive, string path)
        {
            return new[] { drive.GetProjectId(path), drive.GetParentId(path), drive.GetHubId(path), drive.GetItemId(path), drive.GetItemVersionId(path) };
        }

        [Fact]
        public void GivesTheCloudIdsOfALocalFile()
        {
            Assert.Equal(new[] { "project", "parent", "hub", "item", "item?version=2" }, Ids(new DocsDrive(), SitePath));
        }

        [Fact]
        public void FindsAFileByItsCloudIds()
        {
            var fileItem = new DocsDrive().GetFileItemById("hub", "project", "item");

            Assert.Equal("Site.dwg", fileItem.Name);
            Assert.Equal(SitePath, fileItem.WorkspacePath);
        }

        [Fact]
        public void PutsTheProjectIdOnAWaypoint()
        {
            var waypoint = new AdpWaypoint(WaypointNames.LockFile);
            new DocsDrive().AddWaypointFileAttribute(waypoint, SitePath);

            Assert.Equal("project", waypoint.Attributes[WaypointAttributes.ProjectId]);
        }

        [Fact]
        public void GivesThePropertyDefinitionsOfTheDocsDrive()
        {
            Assert.Equal(_docs.PropertyDefinitions, new CallerDocsDrive().Definitions);
        }

        [Fact]
        public void BindsToTheDriveOrWrapperItIsGiven()
        {
            // Built from the Team drive, DriveType becomes BIMTeam, and the lookup finds Plan.dwg
            // there, while a default DocsDrive does not find team-item.
            var teamDrive = new DocsDrive(_team);
            Assert.Equal(DriveType.BIMTeam, teamDrive.DriveType);
            Assert.Equal("Plan.dwg", teamDrive.GetFileItemById("hub", "project", "team-item").Name);
            Assert.Null(new DocsDrive().GetFileItemById("hub", "project", "team-item"));

            int calls = 0;
            // The counter proves the injected delegate supplies the wrapper, exactly once for one
            // query.
            var delegated = new DocsDrive(() => { calls++; return new DesktopConnectorApiWrapper(); });
            Assert.Equal("item", delegated.GetItemId(SitePath));
            Assert.Equal(1, calls);
        }

        [Fact]
        public void GivesEmptyIdsForAFileNotOnTheServerOrNotOnAnyDrive()
        {
            var drive = new DocsDrive();
            var waypoint = new AdpWaypoint(WaypointNames.LockFile);
            drive.AddWaypointFileAttribute(waypoint, "/elsewhere/Other.dwg");

            Assert.All(Ids(drive, DraftPath), Assert.Empty);
            Assert.All(Ids(drive, "/elsewhere/Other.dwg"), Assert.Empty);
            // No attribute is added, because the override runs only when an item exists at the
            // path.
            Assert.Empty(waypoint.Attributes);
        }

        [Fact]
        public void FindsNoFileForUnknownCloudIds()
        {
            Assert.Null(new DocsDrive().GetFileItemById("other-hub", "project", "item"));
        }

        [Fact]
        public void ReportsDesktopConnectorNotRunningToTheCaller()
        {
            // With Running cleared, the wrapper constructor throws. DesktopConnectorDrive builds
            // the wrapper outside its try, so the DocsDrive calls rethrow instead of returning
            // empty ids.
            DesktopConnectorService.Stop();

            var ex = Assert.Throws<DesktopConnectorException>(() => new DesktopConnectorApiWrapper());
            Assert.Equal(ReturnCode.DesktopConnectorNotRunningError, ex.Code);
            Assert.Equal(ErrorMessagesResouces.DesktopConnectorNotRunningMessage.Title, ex.Error.Title);
            Assert.Throws<DesktopConnectorException>(() => new DocsDrive().GetProjectId(SitePath));
            Assert.Throws<DesktopConnectorException>(() => new DocsDrive().GetFileItemById("hub", "project", "item"));
        }
    }
}
