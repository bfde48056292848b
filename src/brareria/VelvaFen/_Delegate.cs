/*
 * Declares twelve event-handler delegate types, each returning void and taking the raising object
 * plus its own change-specific event-args type, in the usual .NET sender/args event pattern.
 */
namespace brareria.VelvaFen
{
    #region 系统

    /// <summary>
    /// Because each change kind has its own delegate, a handler's signature fixes which args type
    /// it receives. A handler written for one event cannot be attached to another.
    /// </summary>
    public delegate void CalConstructItemChangedEventHandler(object sender, CalConstructItemChangedEventArgs e);

    public delegate void BudgetStageChangedEventHandler(object sender, BudgetStageChangedEventArgs e);

    public delegate void ContainMaterialChangedEventHandler(object sender, ContainMaterialChangedEventArgs e);

    public delegate void ProjectTypeChangedEventHandler(object sender, ProjectTypeChangedEventArgs e);

    public delegate void ConstructLevelChangedEventHandler(object sender, ConstructLevelChangedEventArgs e);

    public delegate void ProjectLevelChangedEventHandler(object sender, ProjectLevelChangedEventArgs e);

    public delegate void ConstructConditionChangedEventHandler(object sender, ConstructConditionChangedEventArgs e);

    public delegate void HumanPriceControlChangedEventHandler(object sender, HumanPriceControlChangedEventArgs e);

    public delegate void ProjectPropertyChangedEventHandler(object sender, ProjectPropertyChangedEventArgs e);

    public delegate void DistOfBuilderToSiteChangedEventHandler(object sender, DistOfBuilderToSiteChangedEventArgs e);

    public delegate void DistOfCPToSiteChangedEventHandler(object sender, DistOfCPToSiteChangedEventArgs e);

    public delegate void ForeignProjectControlChangedEventHandler(object sender, ForeignProjectControlChangedEventArgs e);

    #endregion 系统
}
