using System;
using System.Text.RegularExpressions;

namespace evsaRio.Common.Utils
{
  /// <summary>
  /// This help class converts Cascading Select field option values in Jira Cloud and in other places
  /// </summary>
  /// <remarks>
  /// Handling Cascading Select (Parent/child) values in Jira Cloud.	
  ///  Parent values: Value1 (1) / Level 1 values: Level1 value 1 (11)
  ///</remarks>
  public static class OptionWithChildConvertHelper
  {
    /// <summary>
    /// Holds one two-level option. The Name parts stay empty when parsed from the simple 'N-M'
    /// form.
    /// </summary>
    public class OptionWithChild
    {
      public string Level1Name { get; set; }
      public string Level1Value { get; set; }
      public string Level2Name { get; set; }
      public string Level2Value { get; set; }
    }
    /// <summary>
    /// converts a string like '1-2' with Level1Value = '1' and Level2Value = '2' into OptionWithChild
    /// </summary>
    /// <param name="optionWithChildStr">simple field option value string like '1-2'</param>
    /// <returns></returns>
    public static OptionWithChild ConvertSimpleStringPairToOptionWithChild(string optionWithChildStr)
    {
      // If the input is null or whitespace, no exception is thrown and both values are returned
      // empty.
      string level1Value = string.Empty;
      string level2Value = string.Empty;

      if(!string.IsNullOrWhiteSpace(optionWithChildStr))
      {
        // Only the first two parts are used. '1-2-3' gives Level1Value '1' and Level2Value '2',
        // and '3' is ignored.
        var stringPair = optionWithChildStr.Split('-');  //  a string like '1-2' with Level1Value = '1' and Level2Value = '2'

        // With no '-', as in '5', Level2Value stays empty.
        if(stringPair.Length > 1)
        {
          level2Value = stringPair[1];
        }
        // An empty first part, as in '-2', throws, so a non-blank input always yields a
        // Level1Value.
        if(stringPair.Length > 0 && !string.IsNullOrWhiteSpace(stringPair[0]))
        {
          level1Value = stringPair[0];
        }
        else
        {
          throw new Exception($"OptionWithChildConvertHelper: " +
            $"Could not extract any number value from the string '{optionWithChildStr}'.");
        }
      }

      return new OptionWithChild
      {
        Level1Value = level1Value,
        Level2Value = level2Value,
        Level1Name = string.Empty,
        Level2Name = string.Empty
      };
    }

    /// <summary>
    /// converts a string line 'Parent values: Value1 (1) / Level 1 values: Level1 value 1 (11)' into OptionWithChild
    /// </summary>
    /// <param name="optionWithChildStr">Jira Cloud Cascading Select field option value that looks like 'Parent values: Value1 (1) / Level 1 values: Level1 value 1 (11)'</param>
    /// <returns></returns>
    public static OptionWithChild ConvertJiraCloudStringPairToOptionWithChild(string optionWithChildStr)
    {
      // The lazy match stops at the first '(' after the label. Removing only the label and '('
      // leaves the trailing space, so 'Value1 (1)' gives the name 'Value1 '.
      MatchCollection level1Option = Regex.Matches(optionWithChildStr, "Parent values\\: .*?\\(");
      MatchCollection level2Option = Regex.Matches(optionWithChildStr, "Level 1 values\\: .*?\\(");
      // Numbers are taken by position. The first parenthesised group is the parent value and the
      // second is the child value. For the example in the summary, this gives '1' and '11'.
      MatchCollection numberOptions = Regex.Matches(optionWithChildStr, "\\(.*?\\)");

      string level1Name = string.Empty;
      string level2Name = string.Empty;
      string level1Value = string.Empty;
      string level2Value = string.Empty;

      // The child part is optional. Without it, Level2Name stays empty and no exception is thrown.
      if(level2Option.Count > 0)  //  'Level 1 value 1'
      {
        level2Name = level2Option[0].Value.Replace("Level 1 values: ", "").Replace("(", "");
      }

      // The parent label is required. If it is missing, the method throws.
      if(level1Option.Count > 0)  //  'Value1'
      {
        level1Name = level1Option[0].Value.Replace("Parent values: ", "").Replace("(", "");

        if(string.IsNullOrEmpty(level1Name))
        {
          throw new Exception($"OptionWithChildConvertHelper: " +
            $"String '{optionWithChildStr}' is not found in the string '{optionWithChildStr}'.");
        }
      }
      else
      {
        throw new Exception($"OptionWithChildConvertHelper: " +
          $"String '{"Parent values\\: "}' is not found in the string '{optionWithChildStr}'.");
      }

      // At least one parenthesised group is required. An empty '()' also throws.
      if(numberOptions.Count > 0)   //  '1'
      {
        level1Value = numberOptions[0].Value.Replace("(", "").Replace(")", "");
        if(string.IsNullOrEmpty(level1Value))
        {
          throw new Exception($"OptionWithChildConvertHelper: " +
            $"The string '{optionWithChildStr}' does not contain first option number value.");
        }
      }
      else
      {
        throw new Exception($"OptionWithChildConvertHelper: " +
          $"The string '{optionWithChildStr}' does not contain first option number value.");
      }

      if(numberOptions.Count > 1)   //  '11'
      {
        level2Value = numberOptions[1].Value.Replace("(", "").Replace(")", "");
      }

      //  '1-11'
      return new OptionWithChild
      {
        Level1Name = level1Name,
        Level1Value = level1Value,
        Level2Name = level2Name,
        Level2Value = level2Value
      };
    }

    /// <summary>
    /// returns true if the value is for a Jira Cloud value
    /// </summary>
    /// <param name="value">a string line 'Parent values: Value1 (1) / Level 1 values: Level1 value 1 (11)'</param>
    /// <returns></returns>
    public static bool IsJiraCloudStringPair(string value)
    {
      // The prefix must be at the very start of the value. A null value throws instead of
      // returning false.
      return value.StartsWith("Parent values:");
    }

    /// <summary>
    /// converts a string line 'Parent values: Value1 (1) / Level 1 values: Level1 value 1 (11)' 
    /// into a simple string like '1-2' 
    /// with Level1Value = '1' and Level2Value = '2'
    /// </summary>
    /// <param name="value">a string line 'Parent values: Value1 (1) / Level 1 values: Level1 value 1 (11)'</param>
    /// <returns></returns>
    public static string ConvertJiraCloudStringPairToSimpleStringPair(string value)
    {
      // Any parse exception from the converter reaches the caller unchanged.
      var optionWithChild = ConvertJiraCloudStringPairToOptionWithChild(value);

      // If there is no child value, only the parent number is returned, as in '1', with no
      // trailing '-'. With a child value, the result is '1-11', which
      // ConvertSimpleStringPairToOptionWithChild can read back.
      if(string.IsNullOrEmpty(optionWithChild.Level2Value))
      {
        return $"{optionWithChild.Level1Value}";
      }

      return $"{optionWithChild.Level1Value}-{optionWithChild.Level2Value}";
    }
  }
}
