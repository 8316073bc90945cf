/*
 * A COM-visible contract for getting a password recovery service set up for one application code.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.Security
{
    [ComVisible(true)]
    [Guid("AD23A0CC-DBF6-4197-8164-070F76475DEC")]
    public interface IPasswordRecoverySrvFactory
    {
        IPasswordRecoverySrv Create(string appCode);
    }
}
