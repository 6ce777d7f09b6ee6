/*
 * Wraps a caller-supplied predicate as a validation rule: the generic form evaluates it against a
 * context object captured at construction, the non-generic form calls it with no argument, and
 * both ignore the value passed in by the validation framework. The error message is stored in
 * MultiValidationBehavior.ErrorProperty so that a parent MultiValidationBehavior can report it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FentaRia.GenericControls.Models;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;
namespace FentaRia.GenericControls.Behaviors
{
    public class CustomValidationBehavior<T>: ValidationBehavior
    {
        private readonly T _context;
        private readonly Func<T, bool> _validationAction;

        public CustomValidationBehavior(T context, Func<T,bool> validationAction, string errorMessage)
        {
            _context = context;
            _validationAction += validationAction;
            SetValue(MultiValidationBehavior.ErrorProperty, errorMessage);
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            // A null predicate leaves the field null, so the null-conditional yields null and the
            // rule counts as passed.
            return new ValueTask<bool>(_validationAction?.Invoke(_context) ?? true);
        }
    }

    public class CustomValidationBehavior : ValidationBehavior
    {
        private readonly Func<bool> _validationAction;

        public CustomValidationBehavior(Func<bool> validationAction, string errorMessage)
        {
            _validationAction += validationAction;
            SetValue(MultiValidationBehavior.ErrorProperty, errorMessage);
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            return new ValueTask<bool>(_validationAction?.Invoke() ?? true);
        }
    }
}
