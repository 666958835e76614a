#!/usr/bin/env bash
# Stand-in for the office printer: a real CUPS print queue, PDF, made the default, that writes
# each printed job as a PDF file through Debian's cups-pdf backend (for root, in ~/PDF).
# Starts cupsd when it is not running. Needs the packages cups and printer-driver-cups-pdf.
set -eu
lpstat -r | grep -q "is running" || cupsd
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
