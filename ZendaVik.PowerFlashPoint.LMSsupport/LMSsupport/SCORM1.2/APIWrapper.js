// APIWrapper.js for SCORM 1.2 and AICC (API binding): finds the LMS's API object (API) in the window that opened the
// course or in one of its parents, and offers the calls the course movie makes through it.
var apiHandle = null;

function findAPI(win) {
	var tries = 0;
	while (win.API == null && win.parent != null && win.parent != win && tries < 500) {
		tries++;
		win = win.parent;
	}
	return win.API == null ? null : win.API;
}

function getAPIHandle() {
	if (apiHandle == null) {
		apiHandle = findAPI(window);
		if (apiHandle == null && window.opener != null && typeof(window.opener) != "undefined")
			apiHandle = findAPI(window.opener);
	}
	return apiHandle;
}

function doLMSInitialize() {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.LMSInitialize(""));
}

function doLMSFinish() {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.LMSFinish(""));
}

function doLMSGetValue(name) {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.LMSGetValue(name));
}

function doLMSSetValue(name, value) {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.LMSSetValue(name, value));
}

function doLMSCommit() {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.LMSCommit(""));
}

function doLMSGetLastError() {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.LMSGetLastError());
}
