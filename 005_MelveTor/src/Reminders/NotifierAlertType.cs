
/*
 * Lists how a reminder notification is delivered, from an alert with or without sound to none or
 * disabled. Each member's Description attribute holds display text for it.
 */
namespace MelveTor.Reminders
{
    public enum NotifierAlertType
    {
        [System.ComponentModel.Description("Desktop Alert - With Sound")]
        DisplayToastWithSound,
        [System.ComponentModel.Description("Desktop Alert - No Sound")]
        DisplayToastNoSound,
        [System.ComponentModel.Description("Do Not Show Alert")]
        None,
        [System.ComponentModel.Description("Disable This Notification")]
        Disabled
    }
}
