/*
 * Accepts an output format string whenever OutputFormatUtilities maps it to any OutputFormat value
 * other than Unknown.
 */
namespace ralbeRio.Service.Entity.Validation.Common
{
   using ralbeRio.Service.Entity.Common;
   using ralbeRio.Service.Entity.Validation.Common.Interfaces;

   public class OutputFormatValidator : IOutputFormatValidator
   {
      public bool OutputFormatIsValid(string outputFormat)
      {
         return OutputFormatUtilities.ToOutputFormat(outputFormat) != OutputFormat.Unknown;
      }
   }
}
