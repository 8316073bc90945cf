/*
 * Contract for job runners: Execute runs a job for one application code, Terminate stops it.
 */
using System.Collections.Generic;
using SoltaVo.Data;

namespace SoltaVo.Implementaion
{
    public interface IExecutor
    {
        void Execute(ref string appcode, ref string connectionString, List<Parameter> arguments);
        void Terminate();
    }
}
