/*
 * Declares hooks for logging messages and each request's start, success or failure.
 */
using System;
using UnityEngine;

	interface IGALogger
	{
		void log(String data);
		void logStartRequest(String url);
		void logSuccessfulRequest(String url);
		void logFailedRequest(String url, String error);
	}
