/*
 * Implements the ICertificatePolicy callback so that a server certificate is accepted only when
 * the reported certificateProblem code is zero.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Cap.Business.Components.Common
{
    internal class SolvaBexPolicy : ICertificatePolicy
    {
        public Boolean CheckValidationResult (ServicePoint srvPoint, X509Certificate certificate,
                                             WebRequest request, int certificateProblem)
        {
            return certificateProblem == 0;
        }
    }
}
