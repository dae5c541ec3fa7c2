/*
 * Builds a BIM Docs drive in memory with one uploaded file that carries Forge id properties and
 * one local file that has none, then starts the Desktop Connector service on it. It then prints
 * the project, parent, hub, item and version ids that DocsDrive reports for each path. Last, it
 * looks the uploaded file up again by hub, project and item id.
 */
using System;
using Autodesk.DesktopConnector.API;
using DesktopConnectorInterop;

// Start the stand-in Desktop Connector with a BIM Docs drive holding two files.
var drive = new Drive("docs-drive", DriveType.BIMDocs.GetDescription());
var uploaded = new Item { Name = "Site.dwg", IsOnServer = true, WorkspacePath = "/ACCDocs/Hub/Tower/Project Files/Site.dwg" };
uploaded.Properties["ForgeHubId"] = "b.hub-1";
uploaded.Properties["ForgeProjectId"] = "b.project-1";
uploaded.Properties["ForgeParentId"] = "urn:adsk.wipprod:fs.folder:folder-1";
uploaded.Properties["ForgeItemId"] = "urn:adsk.wipprod:dm.lineage:item-1";
uploaded.Properties["ForgeVersionId"] = "urn:adsk.wipprod:fs.file:vf.item-1?version=3";
var local = new Item { Name = "Draft.dwg", IsOnServer = false, WorkspacePath = "/ACCDocs/Hub/Tower/Project Files/Draft.dwg" };
drive.Items.Add(uploaded);
drive.Items.Add(local);
// DesktopConnectorApiWrapper binds to DesktopConnectorService.Running when it is built, so the
// DocsDrive calls below would throw DesktopConnectorException without this Start.
DesktopConnectorService.Start(drive);

var docsDrive = new DocsDrive();
foreach (var path in new[] { uploaded.WorkspacePath, local.WorkspacePath })
{
    Console.WriteLine(path);
    Console.WriteLine($"  project: '{docsDrive.GetProjectId(path)}'");
    Console.WriteLine($"  parent:  '{docsDrive.GetParentId(path)}'");
    Console.WriteLine($"  hub:     '{docsDrive.GetHubId(path)}'");
    Console.WriteLine($"  item:    '{docsDrive.GetItemId(path)}'");
    Console.WriteLine($"  version: '{docsDrive.GetItemVersionId(path)}'");
}

// These three ids must match the ForgeHubId, ForgeProjectId and ForgeItemId values set on the
// uploaded item; when nothing matches, the null-conditionals below print blanks.
var found = docsDrive.GetFileItemById("b.hub-1", "b.project-1", "urn:adsk.wipprod:dm.lineage:item-1");
Console.WriteLine($"Found by hub, project and item id: {found?.Name} at {found?.WorkspacePath}");
