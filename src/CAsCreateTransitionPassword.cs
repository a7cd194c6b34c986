/*
 * Holds transition_password, which starts empty, and transition_expire, which the constructor
 * leaves at default(DateTime).
 */
using System;

public class CAsCreateTransitionPassword
{
    public string transition_password;

    public DateTime transition_expire;

    public CAsCreateTransitionPassword()
    {
        this.transition_password = string.Empty;
    }
}
