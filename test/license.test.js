const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { spawn } = require('node:child_process');
const { chromium } = require('playwright-core');

const base = 'http://127.0.0.1:8080';
const api = `${base}/softphone/api.ashx`;
let server, browser;

const softphone = (session, form) =>
  fetch(`${api}?session=${session}`, form && { method: 'POST', body: new URLSearchParams(form) }).then((r) => r.json());

async function open(session, license) {
  if (license) await softphone(session, { action: 'licenseForTest', ...license });
  const page = await browser.newPage();
  page.failed = [];
  page.on('response', (r) => r.ok() || page.failed.push(r.url()));
  await page.goto(`${base}/license.aspx?session=${session}&api=${api}`);
  return page;
}

before(async () => {
  server = spawn('tools/start', { detached: true, stdio: 'ignore' });
  for (let i = 0; i < 60; i++) {
    try { await softphone('start'); break; } catch {}
    await new Promise((r) => setTimeout(r, 1000));
  }
  browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--no-sandbox'] });
});

after(async () => {
  await browser?.close();
  process.kill(-server.pid);
});

test('unlicensed: the splash, whose link and Back switch to the key entry and back', async () => {
  const page = await open('unlicensed');
  assert.deepStrictEqual(page.failed, []);
  assert.strictEqual(await page.locator('#git_TfrmSettingsEditor').count(), 0);
  assert.strictEqual(await page.inputValue('#hid_SoftphoneSession') + await page.inputValue('#hid_SoftphoneApi'), 'unlicensed' + api);
  assert.strictEqual(await page.locator('#section_preloader:visible, .git_TfrmLicenseSplash_inputs:visible').count(), 0);
  await page.click('text=I have a license');
  assert.ok(await page.isHidden('.git_TfrmLicenseSplash_landing'));
  await page.click('text=Back');
  assert.ok(await page.isHidden('.git_TfrmLicenseSplash_inputs'));
});

test('licensed: the settings editor with its status and counters', async () => {
  const page = await open('licensed', { status: 'Licensed & active', counters: '{"Lines":"4","Users":"12"}' });
  assert.strictEqual(await page.locator('#git_TfrmLicenseSplash').count(), 0);
  assert.strictEqual(await page.textContent('#lbl_license_status'), 'Licensed & active');
  assert.deepStrictEqual(await page.$$eval('.form-group', (g) => g.map((e) => e.innerText + e.lastChild.value)), ['Lines4', 'Users12']);
});

test('Activate shows the refusal in the key entry, and the session stays unlicensed', async () => {
  const page = await open('activate');
  await page.click('text=I have a license');
  await page.fill('#tbox_customerNumber', '1234');
  await page.fill('#tbox_licenseKey', 'ABCD');
  await page.click('#btn_activateLicense');
  assert.strictEqual(await page.textContent('#lbl_licenseKey.text-danger'), 'The license server refused this license.');
  assert.ok(await page.isHidden('.git_TfrmLicenseSplash_landing'));
  assert.strictEqual(await page.inputValue('#tbox_customerNumber') + await page.inputValue('#tbox_licenseKey'), '1234ABCD');
  assert.strictEqual((await softphone('activate')).licensed, false);
});

test('Deactivate removes the license and shows the splash', async () => {
  const page = await open('deactivate', { status: 'Licensed', counters: '{}' });
  await page.click('#btn_deactivateLicense');
  await page.waitForSelector('text=I have a license');
  assert.strictEqual((await softphone('deactivate')).licensed, false);
});
