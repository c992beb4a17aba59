// The localized texts are read as Locale.<Group>.<Term> beside a using of
// EvidenceCenter.Ui.WPF.Localization; Locale names their namespace.
global using Locale = EvidenceCenter.Ui.WPF.Localization.Locale;
