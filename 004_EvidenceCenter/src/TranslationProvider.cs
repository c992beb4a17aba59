/*
 * Turns a translation key into four string-typed search entries, in this order: input phrase,
 * output phrase, source language and target language.
 */
using EvidenceCenter;
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;

#nullable disable
internal sealed class TranslationProvider : IProfileItemProvider
{
  public IEnumerable<Tuple<SearchProperty, Type, object>> GetItems(IProfileItemKeyAbstraction key)
  {
    ITranslation translation = key as ITranslation;
    // A key that is not an ITranslation ends the iterator at once, giving an empty sequence.
    if (translation == null)
      yield break;
    // Each value is passed as object, and the Type element records string as its declared type.
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PhraseInput, typeof (string), (object) translation.PhraseInput);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.PhraseOutput, typeof (string), (object) translation.PhraseOutput);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LanguageFrom, typeof (string), (object) translation.LanguageFrom);
    yield return Tuple.Create<SearchProperty, Type, object>(SearchProperty.LanguageTo, typeof (string), (object) translation.LanguageTo);
  }
}
