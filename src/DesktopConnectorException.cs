/*
 * Defines the return codes used across the program and an exception that carries one of them with
 * a matching ErrorInfo. Each constructor stores the code and looks up its ErrorInfo through
 * GetErrorInfo, so Code and Error are set together at construction. Code has a public setter, so
 * assigning it later leaves Error as the value chosen for the original code.
 */
using System;
using CollaborationUtils;

namespace CollaborationUtils
{
    /// <summary>
    /// Success is 0 and None is -1, and every other code is positive, so any code above zero is an
    /// error.
    /// </summary>
    public enum ReturnCode
    {
        Success = 0,

        // Desktop Connector Issue Start from 1001
        DesktopConnectorApiRequiresUpdateError = 1001,
        DesktopConnectorRequiresUpdateError = 1002,
        DesktopConnectorForcedUpdateError = 1003,
        DesktopConnectorNotRunningError = 1004,
        DesktopConnectorNotInstalledError = 1005,
        DesktopConnectorHttpError = 1006,
        DesktopConnectorApiError = 1007,
        DesktopConnectorApiExpectedError = 1008, // This shows expected error messages from Desktop Connector API
        NoInternetConnectionError = 1200, // DC unable to connect internet

        // Collaboration App Issue Start from 2001
        InternalError = 2001,
        InputParameterInvalid = 2002,
        RegistryOperationError = 2003,
        FailedOpenFileError = 2004,
        ResourceNotFound = 2005,

        // Network Issue Start from 3001
        FailToDeleteFile = 3001,
        FailToDownloadFolderOrFile = 3002,
        FailToSyncFolderOrFile = 3003,

        // User Entitlement issue
        UserNotEntitled = 4001,
        None = -1
    }
}

namespace DesktopConnectorInterop
{
    public class DesktopConnectorException : Exception
    {
        /// <summary>
        /// Maps a code to a prepared ErrorInfo from ErrorMessagesResouces. The two update codes
        /// 1002 and 1003 share the same message. Codes with no case get a new empty ErrorInfo, so
        /// the result is never null; these include DesktopConnectorHttpError,
        /// DesktopConnectorApiExpectedError, InternalError and Success.
        /// </summary>
        private static ErrorInfo GetErrorInfo(ReturnCode errorCode)
        {
            ErrorInfo error = null;

            switch (errorCode)
            {
                case ReturnCode.DesktopConnectorApiRequiresUpdateError:
                    error = ErrorMessagesResouces.DesktopConnectorApiRequiresUpdateMessage;
                    break;

                case ReturnCode.DesktopConnectorRequiresUpdateError:
                    error = ErrorMessagesResouces.DesktopConnectorRequireUpdateMessage;
                    break;

                case ReturnCode.DesktopConnectorForcedUpdateError:
                    error = ErrorMessagesResouces.DesktopConnectorRequireUpdateMessage;
                    break;

                case ReturnCode.DesktopConnectorNotRunningError:
                    error = ErrorMessagesResouces.DesktopConnectorNotRunningMessage;
                    break;

                case ReturnCode.DesktopConnectorNotInstalledError:
                    error = ErrorMessagesResouces.DesktopConnectorNotInstalledMessage;
                    break;

                case ReturnCode.DesktopConnectorApiError:
                    error = ErrorMessagesResouces.DesktopConnectorApiErrorMessage;
                    break;

                case ReturnCode.NoInternetConnectionError:
                    error = ErrorMessagesResouces.NoInternetConnectionErrorMessage;
                    break;

                case ReturnCode.UserNotEntitled:
                    error = ErrorMessagesResouces.UserNotEntitledMessage;
                    break;

                default:
                    error = new ErrorInfo();
                    break;
            }
            return error;
        }

        public DesktopConnectorException(ReturnCode errorCode) :
            base()
        {
            Code = errorCode;
            Error = GetErrorInfo(errorCode);
        }

        /// <summary>
        /// The given text replaces the base message, but Error is still chosen by the code, not by
        /// the text.
        /// </summary>
        public DesktopConnectorException(ReturnCode errorCode, string message) :
            base(message)
        {
            Code = errorCode;
            Error = GetErrorInfo(errorCode);
        }

        /// <summary>
        /// innerException must not be null, because its Message becomes this exception's message
        /// and it is also kept as the inner exception.
        /// </summary>
        public DesktopConnectorException(ReturnCode errorCode, Exception innerException) :
            base(innerException.Message, innerException)
        {
            Code = errorCode;
            Error = GetErrorInfo(errorCode);
        }

        public ReturnCode Code { get; set; }
        public ErrorInfo Error { get; private set; }
    }
}
