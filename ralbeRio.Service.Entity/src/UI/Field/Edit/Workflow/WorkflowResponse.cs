/*
 * Defines the reply to the workflow requests as a tree of serializable objects. WorkflowResponse
 * holds edit fields and transitions. Each transition holds a list of rules plus a default action,
 * and each rule pairs a condition with an action. An action names a column and carries an integer
 * value with a caption. A condition pairs a column name with a plain string value, so a condition
 * and an action on the same column hold their values in different forms.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Edit.Workflow
{
    [DataContract]
    [Api(Description = "Edit Field service")]
    public class WorkflowResponse : IResponseDto
    {
        [DataMember(Name = "EditFields")]
        [Description("Collection of editable fields")]
        public List<EditFieldResponse> EditFields { get; set; }

        [DataMember(Name = "Transitions")]
        public List<WorkflowTransitionItem> Transitions { get; set; }
    }

    [DataContract]
    [Api]
    public class WorkflowTransitionActionValueItem : IResponseDto
    {
        [DataMember(Name = "Value")]
        public int Value { get; set; }

        [DataMember(Name = "Caption")]
        public string Caption { get; set; }
    }

    [DataContract]
    [Api]
    public class WorkflowTransitionItem : IResponseDto
    {
        /// <summary>
        /// Rules are held in a list, so their order is kept through serialization.
        /// </summary>
        [DataMember(Name = "Rules")]
        public List<WorkflowTransitionRuleItem> Rules { get; set; }

        /// <summary>
        /// Action sent alongside the rules, using the same type as the Action of each rule.
        /// </summary>
        [DataMember(Name = "DefaultAction")]
        public WorkflowTransitionActionItem DefaultAction { get; set; }
    }

    [DataContract]
    [Api]
    public class WorkflowTransitionActionItem : IResponseDto
    {
        [DataMember(Name = "ColName")]
        public string ColName { get; set; }

        [DataMember(Name = "Value")]
        public WorkflowTransitionActionValueItem Value { get; set; }
    }

    [DataContract]
    [Api]
    public class WorkflowTransitionRuleConditionItem : IResponseDto
    {
        [DataMember(Name = "ColName")]
        public string ColName { get; set; }

        [DataMember(Name = "Value")]
        public string Value { get; set; }
    }


    [DataContract]
    [Api]
    public class WorkflowTransitionRuleItem : IResponseDto
    {
        [DataMember(Name = "Condition")]
        public WorkflowTransitionRuleConditionItem Condition { get; set; } 

        [DataMember(Name = "Action")]
        public WorkflowTransitionActionItem Action { get; set; }
    }
}
