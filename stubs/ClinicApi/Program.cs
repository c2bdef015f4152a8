// Stand-in for the clinic web API: program entry; the app itself is built by ClinicApiApp.
ClinicApiApp.Create(args).Run();
