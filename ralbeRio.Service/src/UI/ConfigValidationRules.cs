namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Names of the validation rules attached to editor config fields (EditorConfigTabFieldValidationRule.Name);
    /// ToString() is the name the UI reads, the same names TestRunner/TestRunService.cs writes as
    /// literals ("Required", "MaxLength").
    /// </summary>
    public enum ConfigValidationRules
    {
        Required,
        MaxLength
    }
}
