/*
 * Implements IGALogger with methods that do nothing, so every logging call through it is
 * discarded.
 */
using UnityEngine;

public class GAEmptyLogger : IGALogger {
	
	public void log(string data) { /* PASS */ }
	public void logStartRequest(string url) { /* PASS */ }
	public void logSuccessfulRequest(string url) { /* PASS */ }
	public void logFailedRequest(string url, string error) { /* PASS */ }
}
