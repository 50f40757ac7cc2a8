// APIWrapper.js for SCORM 2004: finds the LMS's API object (API_1484_11) in the window that opened the
// course or in one of its parents, and offers the calls the course movie makes through it.
var apiHandle = null;

function findAPI(win) {
	var tries = 0;
	while (win.API_1484_11 == null && win.parent != null && win.parent != win && tries < 500) {
		tries++;
		win = win.parent;
	}
	return win.API_1484_11 == null ? null : win.API_1484_11;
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
	return String(api.Initialize(""));
}

function doLMSFinish() {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.Terminate(""));
}

function doLMSGetValue(name) {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.GetValue(name));
}

function doLMSSetValue(name, value) {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.SetValue(name, value));
}

function doLMSCommit() {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.Commit(""));
}

function doLMSGetLastError() {
	var api = getAPIHandle();
	if (api == null) return "false";
	return String(api.GetLastError());
}
