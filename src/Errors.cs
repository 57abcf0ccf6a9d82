/*
 * Maps a numeric Windows error or result code to a readable message. The messages cover file
 * system, memory, networking, SSL certificate, service control and BITS download failures. The
 * lookup is one switch on the unsigned value, so each listed code maps to exactly one message. Any
 * code not listed gives an empty string rather than an exception.
 */
using System;

namespace WwiseSetupUX
{
    /// <summary>
    /// Holds no state, so the lookup needs no setup and no particular order of calls.
    /// </summary>
    public static class Errors
    {
        /// <summary>
        /// UInt32 is not a CLS-compliant type, so the attribute marks this public method as such.
        /// Codes must be passed in their unsigned form, because many listed values, such as
        /// 2147942405, exceed Int32.MaxValue. A code held as a negative Int32 has to be
        /// reinterpreted as unsigned before it can match any case.
        /// </summary>
        [CLSCompliant(false)]
        public static string GetErrorString(UInt32 error)
        {
            // Codes are written as decimal literals, and a switch cannot hold duplicate labels, so
            // the compiler ensures each value appears only once.
            switch (error)
            {
                // Several messages, starting with this one, add the cause seen in practice after a
                // dash instead of giving only the short system text.
                case 2147942405:
                    return
                        "The authentication method is not supported. – CoCreateInstance(IBackgroundCopyManager) fails with E_ACCESSDENIED (0x80070005) in this condition";
                case 2147942593:
                    return "is not a valid Win32 application";
                case 3489660952:
                    return "the program issued a command but the command length is incorrect";
                case 2147943403:
                    return "Cannot complete this function";
                case 2147943623:
                    return "Cancelled by user";
                case 2147943807:
                    return "Cannot find windows class";
                case 2147942482:
                    return "The directory or file cannot be created";
                case 2147943855:
                    return "The paging file is too small for this operation to complete";
                case 2147942423:
                    return "Data error (cyclic redundancy check).";
                case 2147942667:
                    return "The directory name is invalid";
                case 2147942512:
                    return "There is not enough space on the disk";
                case 2147942402:
                    return "The System cannot find the file specified";
                case 2147942431:
                    return "A device attached to the system is not functioning";
                // From here through the timeout and URL-scheme cases, the messages concern HTTP
                // requests: missing headers, unparsable responses, failed or dropped connections,
                // unresolved server names, bad SSL certificates and timeouts.
                case 2147954550:
                    return "The requested header could not be located";
                case 2147954552:
                    return "The server response could not be parsed.";
                case 2148004385:
                    return "error codes should not be returned out of update.exe";
                case 2147954429:
                    return "The attempt to connect to the server failed.";
                case 2147954430:
                    return "The connection with the server has been terminated.";
                case 2147954404:
                    return "An internal error has occurred.";
                case 2147954407:
                    return "The server name could not be resolved.";
                case 2147954575:
                    return "One or more errors were found in the Secure Sockets Layer (SSL) certificate sent by the server.";
                case 2147954402:
                    return "The request has timed out.";
                case 2147954406:
                    return "The URL scheme could not be recognized or is not supported.";
                // The message explains two causes for this code: an invalid proxy name in the
                // user's IE settings, and credentials with a non-NTLM/Negotiate scheme but a null
                // username or password. It also notes how BITS 1.5 reports both cases.
                case 2147942487:
                    return "One or more arguments are not valid error – Invalid proxy server name was specified in the user’s IE settings and hence WinhttpSetProxySettings call fails with E_INVALIDARG error. BITS puts the job in TRANSIENT_ERROR with the same error code. For ex, if the proxy server is set to http://foo/bar/proxy.pac, this error will be seen. This error is also seen when credentials are supplied such that scheme is not NTLM/Negotiate, but username/password is NULL, since that is not valid (WinhttpSetCredentials fails with E_INVALIDARG. BITS 1.5 puts the job into ERROR state with BG_E_INVALID_RESPONSE in the above 2 cases, because of error code mapping E_INVALIDARG is always mapped to (BG_E_INVALID_SERVER_RESPONSE)";
                case 2147942526:
                    return "The specified module could not be found.";
                case 3355444219:
                    return "System could not allocate the required space in a registry log";
                case 2147943850:
                    return "Insufficient system resources exist to complete the requested service";
                case 2147943408:
                    return "An attempt was made to reference a token that does not exist";
                case 2147943398:
                    return "Invalid access to memory location";
                case 2147942408:
                    return "The system is out of memory.";
                case 2147943395:
                    return "The I/O operation has been aborted because of either a thread exit or an application request";
                case 2147944042:
                    return "The program to be upgraded may be missing or the patch may upgrade a different version of the program";
                case 2147942631:
                    return "All pipe instances are busy";
                case 2147942527:
                    return "The specified procedure could not be found.";
                case 2148144015:
                    return "Javascript runtime error";
                // From here to the timely-response case, the messages concern service control and
                // the BITS service: a locked service database, a lanmanworkstation dependency, a
                // disabled or deleted service, thread creation, and a service missing from the
                // svchost netsvcs value.
                case 2147943455:
                    return "The service database is locked";
                case 2147943475:
                    return "BITS service has a dependency on lanmanworkstation service in BITS 1.0 and 1.2. If “Client for Microsoft networks” network component is uninstalled, then lanmanworkstation service is deleted, but BITS dependency will still be present. After that, BITS service fails to start";
                case 2147943458:
                    return "The service cannot be started. If BITS service is disabled by the Administrator, then this error will be seen.";
                case 2147943460:
                    return
                        "Due to a bug in BITS 1.5 OOB setup, after BITS 1.5 install, the BITS service is deleted, but the 1.5 install returns success code. BITS 1.5 binaries are copied to the machine, but the service doesn’t exist. This can also happen if the BITS service is explicitly deleted by running the command sc delete bits";
                case 2147943454:
                    return "A thread could not be created for this service";
                case 2147943462:
                    return "The service has not been started";
                case 2147943483:
                    return
                        "The executable program that this service is configured to run does not implement the service. netsvcs registry value in HKLMSoftwareMicrosoftWindowsNTCurrentVersionSvchost registry key should contain the service names that can be run in that service host. On XP and Windows 2003, BITS should be in this value. If “BITS” is missing from that value, then ERROR_SERVICE_NOT_IN_EXE error is seen when attempting to start the service";
                case 2147943453:
                    return "The service did not respond to the start or control request in a timely fashion";
                // Beyond service errors, the list also covers a stack buffer overrun, inpage
                // operations, bad application configuration, and file, volume and quota failures.
                case 2147943682:
                    return
                        "The system detected an overrun of a stack-based buffer in this application";
                case 2147943399:
                    return "Error performing inpage operation";
                case 2147956401:
                    return
                        "This application has failed to start because the application configuration is incorrect.";
                case 2281635844:
                    return "The system can not open the file";
                case 2147943405:
                    return "The volume does not contain a recognized file system";
                case 2147942528:
                    return "There are no child processes to wait for";
                case 2147943853:
                    return "Insufficient quota to complete the requested service";
                case 3489660957:
                    return "the system cannot write the  specified device";
                // These two codes describe Automatic Update or BITS being disabled or not started,
                // and a site timing out while waiting for a control.
                case 2380070936:
                    return "AU could be disabled, not started etc. BITS could be disabled or not started etc.";
                case 2380070915:
                    return "Site timeout waiting for the control.";
                // The remaining cases add more Internet messages: invalid URLs, login failure,
                // cancellation, handle type and state errors, certificate problems, redirect
                // failure, disconnection and missing initialisation.
                case 2147954405:
                    return "Invalid URL";
                case 2147954415:
                    return "Internet login failure";
                case 2147954417:
                    return "Internet operation cancelled";
                case 2147954418:
                    return "Internet Incorrect handle type";
                case 2147954419:
                    return "Internet Incorrect Handle State";
                case 2147954438:
                    return "The SSL certificate on the server is not valid.";
                case 2147954444:
                    return "Internet Client Auth Cert Needed.  The server is requesting a client certificate.";
                case 2147954445:
                    return "The SSL certificate Common Name is incorrect.";
                case 2147954556:
                    return "HTTP redirect failed";
                case 2147954563:
                    return "Internet disconnected";
                case 2147954572:
                    return "Internet not initialize";
                // An unlisted code, zero included, returns an empty string instead of throwing, so
                // an empty result means no description is known for that code.
                default:
                    return "";
            }
        }
    }
}
