/*
 * Holds a reference's id, suggested path and need-fixing flag, built from a connector
 * ReferencedItem or from values given directly.
 */
using Autodesk.DesktopConnector.API;

namespace DesktopConnectorInterop
{
    public class ReferencedItemInfo
    {
        public string ReferenceId { get; private set; }
        public string SuggestedPath { get; private set; }
        public bool NeedsFixing { get; private set; }

        /// <summary>
        /// Converts a decimal string to uppercase hex: "255" gives "FF", and "-1" gives
        /// "FFFFFFFFFFFFFFFF". Text that does not parse as a long, such as "1A", is returned
        /// unchanged.
        /// </summary>
        private static string FromDecimalToHex(string value)
        {
            long result;

            if (long.TryParse(value, out result))
                return result.ToString("X");
            else
                return value;        
        }

        public ReferencedItemInfo(ReferencedItem referencedItem)
        {
            ReferenceId = FromDecimalToHex(referencedItem.ReferenceId);
            // A reference without a resolved item gets an empty suggested path.
            SuggestedPath = referencedItem.Item != null ? referencedItem.Item.WorkspacePath: string.Empty;
            NeedsFixing = referencedItem.NeedsFixing;
        }

        /// <summary>
        /// Takes the id as already hex, so no conversion is applied.
        /// </summary>
        public ReferencedItemInfo(string hexId, string suggestedPath, bool needsFixing)
        {
            ReferenceId = hexId;
            SuggestedPath = suggestedPath;
            NeedsFixing = needsFixing;
        }
    }
}
