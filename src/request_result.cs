/*
 * Holds a request outcome, a success flag and a message; it defaults to failure.
 */
using UnityEngine;

public class request_result
{
    public bool is_success;
    public string message;

    public request_result(bool is_success = false, string message = "")
    {
        this.is_success = is_success;
        this.message = message;
    }
}
