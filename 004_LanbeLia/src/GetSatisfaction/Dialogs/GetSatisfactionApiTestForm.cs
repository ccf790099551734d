using System;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using MelveTor.GetSatisfaction;
using MelveTor.GetSatisfaction.DataEntities;
using MelveTor.Interfaces;

namespace LanbeLia.GetSatisfaction.Dialogs
{
    /// <summary>
    /// Tech support's check of the online community's data service: the recent topics and the
    /// user's community person, or the error the call gave.
    /// </summary>
    public class GetSatisfactionApiTestForm : BRALANORForm
    {
        private readonly IGetSatisfactionUser user;
        private readonly TextBox tbResult = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public GetSatisfactionApiTestForm(IGetSatisfactionUser user)
        {
            this.user = user;
            Text = "Verify GS API Call";
            Width = 600;
            Height = 400;
            var buttonRun = new Button { Text = "Call the community service", Dock = DockStyle.Top };
            buttonRun.Click += buttonRun_Click;
            Controls.Add(tbResult);
            Controls.Add(buttonRun);
        }

        private void buttonRun_Click(object sender, EventArgs e)
        {
            try
            {
                TopicData topics = GetSatisfactionHelper.GetRecentTopics(10);
                string text = "Recent topics: " + topics.data.Count + Environment.NewLine + string.Join(Environment.NewLine, topics.data.Select(topic => topic.subject).ToArray());
                if (!string.IsNullOrEmpty(user.EmailGetSatisfaction))
                {
                    Person person = GetSatisfactionHelper.GetPersonInfo(user.EmailGetSatisfaction);
                    text += Environment.NewLine + Environment.NewLine + "Person of " + user.EmailGetSatisfaction + ": " + (person == null ? "none" : person.avatar_url_large);
                }
                tbResult.Text = text;
            }
            catch (Exception ex)
            {
                tbResult.Text = ex.ToString();
            }
        }
    }
}
