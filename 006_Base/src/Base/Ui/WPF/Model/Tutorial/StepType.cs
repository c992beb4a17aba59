namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// What ends a tutorial step. TutorialPanelNextClick (the default) waits for Next on the
    /// tutorial panel, ElementClick for a click on the step's element, NavigationNextClick for the
    /// wizard's Next button; StartAdsWizard opens the add data source wizard.
    /// </summary>
    public enum StepType
    {
        TutorialPanelNextClick,
        ElementClick,
        NavigationNextClick,
        StartAdsWizard,
        Info,
        ToNext
    }
}
