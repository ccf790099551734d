/*
 * Three serializable answer checks for questions, each deriving from QuestionValidator and
 * overriding AnswerValidation and ToString. AnswerValidation turns a question's answer into an
 * ErrorCode: an unreadable answer returns a single failure at once, otherwise each configured
 * bound is tested on its own and failures are merged through CombineErrorCode into one result.
 * ToString describes the active limits as sentences.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using MelveTor.Web.Structures.Hr.Questions.QuestionTypes;

namespace MelveTor.Web.Structures.Hr.Questions.ValidationTypes
{
    [Serializable]
    public class DateValidator : QuestionValidator
    {
        /// <summary>
        /// The attribute covers both fields, so older serialized data without them still loads,
        /// with no stored bounds.
        /// </summary>
        [OptionalField]
        private DateTime? _MinDate, _MaxDate;
        public bool FutureDatesOnly {get;set;}
        public bool PastDatesOnly {get;set;}
        /// <summary>
        /// Returns the effective lower bound rather than the stored one: with FutureDatesOnly set,
        /// a missing or past stored minimum becomes today. Example: a stored minimum three days ago
        /// gives today, while one next week stays next week. The setter keeps the raw value, so
        /// clearing the flag brings the stored bound back.
        /// </summary>
        public DateTime? MinDate
        {
            get
            {
                if ((!_MinDate.HasValue && FutureDatesOnly) || (_MinDate.HasValue && _MinDate.Value < DateTime.Today && FutureDatesOnly))
                    return DateTime.Today.Date;
                else
                    return _MinDate;
            }
            set
            {
                _MinDate = value;
            }
        }
        /// <summary>
        /// Mirror of MinDate for the upper bound: with PastDatesOnly set, a missing or future
        /// stored maximum is reported as today.
        /// </summary>
        public DateTime? MaxDate
        {
            get
            {
                if ((!_MaxDate.HasValue && PastDatesOnly) || (_MaxDate.HasValue && _MaxDate.Value > DateTime.Today && PastDatesOnly))
                    return DateTime.Today.Date;
                else
                    return _MaxDate;
            }
            set
            {
                _MaxDate = value;
            }
        }

        #region Overrides of QuestionValidator

        protected override ErrorCode AnswerValidation(BaseQuestion question)
        {
            var error = new ErrorCode();
            var dq = question as DateQuestion;
            // An answer that is not from a DateQuestion, or that has no parsed date, fails here
            // before either bound is checked.
            if (dq == null || !dq.AnswerAsDate.HasValue)
                return new ErrorCode(false, "Could not read this date.");
            // Bounds are inclusive, so an answer equal to a bound passes; both checks read the
            // getters, so the two flags take effect here.
            if (MaxDate.HasValue && dq.AnswerAsDate > MaxDate.Value)
                error =
                    error.CombineErrorCode(new ErrorCode(false,
                                                         string.Format("Please select a date before {0}.",
                                                                       MaxDate.Value.ToShortDateString())));
            if (MinDate.HasValue && dq.AnswerAsDate < MinDate.Value)
                error =
                    error.CombineErrorCode(new ErrorCode(false,
                                                         string.Format("Please select a date after {0}.",
                                                                       MinDate.Value.ToShortDateString())));
            return error;
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            // Reports the effective bounds, so a FutureDatesOnly rule with no stored minimum still
            // prints today as the earliest date.
            if (MinDate.HasValue)
                s.Append(string.Format("Earliest allowed date: {0}. ", MinDate.ToDateString()));
            if (MaxDate.HasValue)
                s.Append(string.Format("Latest allowed date: {0}. ", MaxDate.ToDateString()));
            return s.ToString();
        }

        #endregion
    }

    [Serializable]
    public class RangeValidator : QuestionValidator
    {
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }

        #region Overrides of QuestionValidator

        protected override ErrorCode AnswerValidation(BaseQuestion question)
        {
            double val;
            // TryParse reads with the current culture and returns false on null or non-numeric
            // text, giving the unreadable message instead of a range error.
            var canParse = double.TryParse(question.Answer, out val);
            if (!canParse)
                return new ErrorCode(false, "Could not read this value.");
            var validationCode = new ErrorCode();
            // Both limits are optional and inclusive: with MaxValue 10, an answer of 10 passes and
            // 10.5 fails.
            if (MaxValue.HasValue)
            {
                if (val > MaxValue.Value)
                    validationCode = validationCode.CombineErrorCode(new ErrorCode(false, "This number is too large."));
            }
            if (MinValue.HasValue)
            {
                if (val < MinValue.Value)
                    validationCode = validationCode.CombineErrorCode(new ErrorCode(false, "This value is too small."));
            }
            return validationCode;
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            if (MinValue.HasValue)
                s.Append(string.Format("Minimum: {0}. ", MinValue));
            if (MaxValue.HasValue)
                s.Append(string.Format("Maximum: {0}. ", MaxValue));
            return s.ToString();
        }

        #endregion
    }

    [Serializable]
    public class TextValidator : QuestionValidator
    {
        public int? MaxLength { get; set; }

        #region Overrides of QuestionValidator

        protected override ErrorCode AnswerValidation(BaseQuestion question)
        {
            if (!MaxLength.HasValue)
                return new ErrorCode();

            // The test is strictly less than, so with MaxLength 5 a 4-character answer passes and
            // a 5-character one fails, matching the word under in both messages.
            return new ErrorCode(question.Answer.Length < MaxLength, string.Format("Please use less than {0} characters. ", MaxLength));
        }

        public override string ToString()
        {
            var s = new StringBuilder();
            if (MaxLength.HasValue)
                s.Append(string.Format("Please keep your answer under {0} characters. ", MaxLength));
            return s.ToString();
        }

        #endregion
    }
}
