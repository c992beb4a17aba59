using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel.Validation
{
    /// <summary>
    ///     Fluent validator for model
    /// </summary>
    /// <typeparam name="T">The type of the model</typeparam>
    /// <seealso cref="Stylet.IModelValidator{T}" />
    public class FluentModelValidator<T> : IModelValidator<T>
    {
        /// <summary>
        ///     The validator
        /// </summary>
        private readonly IValidator<T> _validator;

        /// <summary>
        ///     The subject
        /// </summary>
        private T _subject;

        /// <summary>
        ///     Initializes a new instance of the <see cref="FluentModelValidator{T}" /> class.
        /// </summary>
        /// <param name="validator">The validator.</param>
        public FluentModelValidator(IValidator<T> validator)
        {
            // The validator must be non-null; every validation call goes through it.
            _validator = validator;
        }

        /// <summary>
        ///     Initializes the specified subject.
        /// </summary>
        /// <param name="subject">The subject.</param>
        public void Initialize(object subject)
        {
            // Initialize must run before any validation, or _subject stays default. A subject of
            // another type throws InvalidCastException here.
            _subject = (T) subject;
        }

        /// <summary>
        ///     Validates the property asynchronous.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>Enumerable as the Task to validate the property</returns>
        public async Task<IEnumerable<string>> ValidatePropertyAsync(string propertyName)
        {
            // Runs only the rules for propertyName, so each rule stays tied to the property it is
            // declared on, not to the values it reads.
            var result = await _validator.ValidateAsync(_subject, opts => opts.IncludeProperties(propertyName)).ConfigureAwait(false);
            return result.Errors.Select(x => x.ErrorMessage);
        }

        /// <summary>
        ///     Validates all properties asynchronous.
        /// </summary>
        /// <returns>Task of the dictionary of the properties and coresponding error messages</returns>
        public async Task<Dictionary<string, IEnumerable<string>>> ValidateAllPropertiesAsync()
        {
            // ConfigureAwait(false) means the rest runs off the UI context; only plain data is
            // built after it.
            var result = await _validator.ValidateAsync(_subject).ConfigureAwait(false);
            // Groups failures by property name, e.g. two failures on "SelectedPathImpl" give one
            // key with two messages. Properties without failures get no key.
            return (from x in result.Errors
                    group x by x.PropertyName
                    into g
                    select new
                    {
                        g.Key, Failures = from failure in g
                                          select failure.ErrorMessage
                    })
                .ToDictionary(x => x.Key, x => x.Failures);
        }
    }
}
