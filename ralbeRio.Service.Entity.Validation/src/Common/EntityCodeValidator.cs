/*
 * Decides whether an entity code is accepted: any code starting with "Lists-" in any letter case
 * passes, otherwise the lowercased code must appear in a fixed list.
 */
namespace ralbeRio.Service.Entity.Validation.Common
{
   using System;
   using System.Linq;
   using System.Text.RegularExpressions;
   using Interfaces;

   public class EntityCodeValidator : IEntityCodeValidator
   {
      /// <summary>
      /// Every entry is lowercase, and the input is lowercased before lookup, so "Bugs" and "BUGS"
      /// both match.
      /// </summary>
      private readonly string[] _allowedEntityCodes =
         {
            @"bugs",
            @"defects",
            @"requirements",
            @"funcspecs",
            @"functionalspecs",
            @"releases",
            @"tests",
            @"testsets",
            @"teststeps",
            @"testrunresults",
            @"testconfigurations",
            @"testhosts",
            @"projecttasks",
            @"projectplans",
            @"contacts",
            @"testschedules"
         };

      public bool ValidEntityCode(string entityCode)
      {
         // Anchored prefix match: "lists-open" passes, while "mylists-x" does not reach a true
         // result here.
         var regex = new Regex(@"^(Lists-)", RegexOptions.IgnoreCase);

         if (regex.IsMatch(entityCode))
         {
            return true;
         }

         // entityCode must not be null, since the regex match above needs a string.
         return _allowedEntityCodes.Contains(entityCode.ToLower());
      }
   }
}
