using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MelveTor.Web.Structures.Hr.Questions.QuestionTypes;
using MelveTor.Web.Structures.Hr.Questions.ValidationTypes;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class QuestionValidatorTests
    {
        private static bool Valid(BaseQuestion question, string answer, params QuestionValidator[] validators)
        {
            question.Answer = answer;
            question.Validators = new List<QuestionValidator>(validators);
            return question.Validate().Success;
        }

        [Fact]
        public void RequiredQuestions_NeedAnAnswer_OptionalBlankOnesPass()
        {
            // An empty answer fails a required question.
            Assert.False(Valid(new TextQuestion { Required = true }, ""));
            // A blank optional answer passes without its validators, even a one-character limit.
            Assert.True(Valid(new TextQuestion { Required = false }, "", new TextValidator { MaxLength = 1 }));
            // For a required check box, "false" counts as no answer.
            Assert.False(Valid(new CheckBoxQuestion { Required = true }, "false"));
        }

        [Fact]
        public void RangeAndLength_AreChecked()
        {
            // The range bounds are inclusive: 10 passes with a maximum of 10.
            Assert.True(Valid(new NumberQuestion(), "10", new RangeValidator { MinValue = 1, MaxValue = 10 }));
            Assert.False(Valid(new NumberQuestion(), "10.5", new RangeValidator { MaxValue = 10 }));
            // Text that is not a number fails even a range with no bounds.
            Assert.False(Valid(new NumberQuestion(), "ten", new RangeValidator()));
            Assert.False(Valid(new TextQuestion(), "0123456789", new TextValidator { MaxLength = 10 }));
        }

        [Fact]
        public void Dates_KeepTheirBounds()
        {
            var future = new DateValidator { FutureDatesOnly = true };

            // The answer uses the current culture's short date, as the validator must parse it.
            Assert.False(Valid(new DateQuestion(), DateTime.Today.AddDays(-1).ToString("d"), future));
            Assert.True(Valid(new DateQuestion(), DateTime.Today.AddDays(1).ToString("d"), future));
            // An unparseable date fails rather than being skipped.
            Assert.False(Valid(new DateQuestion(), "not a date", future));
        }

        [Fact]
        public void Bounds_SurviveABinaryRoundTrip()
        {
            var validator = new DateValidator { MinDate = new DateTime(2020, 1, 1), MaxDate = new DateTime(2020, 12, 31) };
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            // The bounds must be part of the serialized state for the restored validator to
            // enforce them.
            formatter.Serialize(stream, validator);
            stream.Position = 0;
            var restored = (DateValidator)formatter.Deserialize(stream);

            var question = new DateQuestion { Answer = new DateTime(2021, 6, 1).ToString("d") };
            question.Validators = new List<QuestionValidator> { restored };
            // 2021-06-01 lies outside 2020, so the failure shows the bounds survived the round
            // trip.
            Assert.False(question.Validate().Success);
        }
    }
}
