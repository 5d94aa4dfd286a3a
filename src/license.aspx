<%@ Page Language="VB" AutoEventWireup="false" CodeFile="license.aspx.vb" Inherits="licensing_devMIA_license" %>

<!DOCTYPE html>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="content-type" content="text/html; charset=utf-8" />
    <meta name="viewport" content="width=device-width, initial-scale=1, shrink-to-fit=no" />
    <title></title>
    <link href="bootstrap/bootstrap.css" rel="stylesheet" />
    <link href="font-awesome/font-awesome-all.css" rel="stylesheet" />
    <link href="styles/styles.css?t=642168431" rel="stylesheet" />
    <script src="../../js/jquery.js"></script>

    <script type="text/javascript">

        function showPreloader() {
            $preloader = $('#section_preloader');
            $preloader.show();
            window.setTimeout(function () {
                $preloader.hide();
            }, 3000);
        }

        $(function () {
            $('.git_terminate, #btn_activateLicense').click(function () {
                showPreloader();
            });

            $('#lnk_gotoActivateLicense, .btn_back').click(function (e) {
                e.preventDefault();
                $('.git_TfrmLicenseSplash_landing').toggle();
                $('.git_TfrmLicenseSplash_inputs').toggle();
            });
            
        });

    </script>

</head>
<body>
    <form id="form1" runat="server">
        
    <asp:HiddenField ID="hid_SoftphoneSession" runat="server" />
    <asp:HiddenField ID="hid_SoftphoneApi" runat="server" />
        
    <section id="section_preloader" runat="server" class="git_preloader w-100 h-100 fixed-top">
        <div class="git_preloader_bg w-100 h-100"></div>
        <img class="git_preloader_image git_common_center" src="styles/svg_801_preloader.svg" />
    </section>

    <!--OLD section_landing-->

    <section id="git_TfrmLicenseSplash" runat="server" class="git_TfrmLicenseSplash container w-100 h-100">

        <div class="git_TfrmLicenseSplash_landing git_TfrmLicenseSplash_body container w-100">
            <div class="git_TfrmLicenseSplash_have_a_license w-100 h-50">
                <div class="main_text git_common_center w-100"><asp:HyperLink ID="lnk_gotoActivateLicense" runat="server" /></div>
                <div class="sub_text">Please click here if you updated your operating system and no reactivation of the phone license is possible (e.g. Windows 10)</div>
            </div>
            <div class="git_TfrmLicenseSplash_start_as_demo w-100 h-50">
                <div class="main_text git_common_center w-100">I want to try the full version software {0} days long</div>
            </div>
        </div>

        <div class="git_TfrmLicenseSplash_inputs git_TfrmLicenseSplash_body">
            <div class="header">
                <div class="container h-100 position-relative">
                    <div class="row h-100">
                        <div class="header_text col align-self-center">Please enter license key</div>
                    </div>
                    <div class="git_TfrmLicenseSplash_back">
                        <div id="div_back" class="btn_back btn btn-outline-primary btn-sm"><i class="fal fa-angle-left"></i>Back</div>
                    </div>
                </div>
            </div>
            <div id="div_inputs" runat="server" class="container">
                <div class="form-group">
                    <label id="lbl_customerNumber" runat="server" for="tbox_customerNumber" class="git-form-label">Customer number</label>
                    <asp:TextBox ID="tbox_customerNumber" runat="server" CssClass="form-control form-control-lg"></asp:TextBox>
                </div>
                <div class="form-group">
                    <label id="lbl_licenseKey" runat="server" for="tbox_licenseKey" class="git-form-label">License key</label>
                    <asp:TextBox ID="tbox_licenseKey" runat="server" CssClass="form-control form-control-lg"></asp:TextBox>
                </div>
                <div class="git-form-submit">
                    <input id="btn_activateLicense" runat="server" onserverclick="btn_activateLicense_ServerClick" type="button" class="btn btn-lg btn-primary git_btn_min_50" value="Activate license" />
                </div>
            </div>
        </div>

        <div class="git_TfrmLicenseSplash_footer">
            <div class="git_buy w-50 h-100 d-inline-block text-center">Purchase a license</div><div class="git_terminate w-50 h-100 d-inline-block text-center">Terminate softphone</div>
        </div>


    </section>
        
    <section id="git_TfrmSettingsEditor" runat="server" class="git_TfrmSettingsEditor h-100">
        <div class="git_TfrmSettingsEditor_wrapper h-100">
            <div id="git_license_status" runat="server" class="git_license_status container">
                <div class="row align-items-center">
                    <div class="col-1"><i id="i_license_status" runat="server"></i></div>
                    <div class="col-11"><asp:Label ID="lbl_license_status" runat="server" /></div>
                </div>

            </div>
            <div class="git_license_counters">Counters</div>
            <div id="div_inputs_wrapper" runat="server" class="git_inputs_wrapper"></div>
        </div>
        <div class="git_deactivate text-center">
            <input id="btn_deactivateLicense" runat="server" onserverclick="btn_deactivateLicense_ServerClick" type="button" class="btn btn-lg btn-danger git_btn_min_50" value="Deactivate license" />
        </div>
    </section>
        

    </form>
    
</body>
</html>
